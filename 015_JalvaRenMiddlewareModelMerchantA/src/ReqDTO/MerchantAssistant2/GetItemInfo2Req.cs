/*
 * Request for one item's information, keyed by item number and branch number strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemInfo2Req : BaseReq
    {
        public string ItemNo { get; set; }
        public string BranchNo { get; set; }
    }
}
