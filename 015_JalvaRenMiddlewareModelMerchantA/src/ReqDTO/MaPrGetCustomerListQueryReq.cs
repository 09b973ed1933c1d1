/*
 * Customer list query with a row version, adding the operator id so the lookup is tied to that
 * operator.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetCustomerListQueryReq : BaseReq
    {
        public string RowVersion { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public string OperId { get; set; }
    }
}
