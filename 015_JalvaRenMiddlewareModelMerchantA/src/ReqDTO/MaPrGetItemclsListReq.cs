/*
 * Item class list query with a row version and the operator id.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemclsListReq : BaseReq
    {
        public string RowVersion { get; set; }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperId { get; set; }
    }
}
