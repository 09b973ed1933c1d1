/*
 * Item list query by item number, row version and branch, with an int `QueryCount` that is 0 when
 * omitted.
 */
using System.ServiceModel;

namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrGetItemListReq : BaseReq
    {
        public string ItemNo { get; set; }
        public string RowVersion { get; set; }
        public int QueryCount { get; set; }
        public string BranchNo { get; set; }
    }
}
