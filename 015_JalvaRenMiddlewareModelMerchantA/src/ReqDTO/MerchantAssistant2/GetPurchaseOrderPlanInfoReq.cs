/*
 * Request for one purchase order plan, keyed by its sheet number string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetPurchaseOrderPlanInfoReq : BaseReq
    {
        public string SheetNo { get; set; }
    }
}
