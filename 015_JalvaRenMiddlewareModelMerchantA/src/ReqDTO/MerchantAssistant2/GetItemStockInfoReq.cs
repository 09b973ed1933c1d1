/*
 * Request for an item's stock, keyed by BranchId and ItemId strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemStockInfoReq : BaseReq
    {
        public string BranchId { get; set; }
        public string ItemId { get; set; }
    }
}
