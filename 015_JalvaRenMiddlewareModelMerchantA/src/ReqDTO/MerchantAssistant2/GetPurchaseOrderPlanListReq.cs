/*
 * Request for purchase order plans in a date range, narrowed by operator, customer number and
 * sheet number. The dates are strings, so no format is checked here.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetPurchaseOrderPlanListReq : BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string OperId { get; set; }
        public string CustNo { get; set; }
        public string SheetNo { get; set; }
    }
}
