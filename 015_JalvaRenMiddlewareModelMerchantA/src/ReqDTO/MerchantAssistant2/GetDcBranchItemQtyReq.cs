/*
 * Request for an item's quantity, naming the item and a DbranchNo branch string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetDcBranchItemQtyReq : BaseReq
    {
        public string DbranchNo { get; set; }
        public string ItemId { get; set; }
    }
}
