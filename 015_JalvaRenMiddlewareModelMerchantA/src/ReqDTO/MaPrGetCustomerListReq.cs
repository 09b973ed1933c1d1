/*
 * Customer list query that carries only a row version besides the inherited `BaseReq` fields.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCustomerListReq : BaseReq
    {
        public string RowVersion { get; set; }
    }
}
