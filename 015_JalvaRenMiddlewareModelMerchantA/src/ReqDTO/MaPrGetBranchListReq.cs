/*
 * Branch list query that sends only a row version alongside the inherited `BaseReq` fields.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetBranchListReq : BaseReq
    {
        public string RowVersion { get; set; }
    }
}
