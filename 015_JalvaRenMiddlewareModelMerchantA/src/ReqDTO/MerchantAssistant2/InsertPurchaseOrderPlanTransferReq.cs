/*
 * Request naming a purchase order plan sheet and the operator id sent with it.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class InsertPurchaseOrderPlanTransferReq : BaseReq
    {
        public string SheetNo { get; set; }
        public string OperId { get; set; }
    }
}
