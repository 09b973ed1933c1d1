/*
 * Bill list request between BeginDate and EndDate, filtered by operator, sheet number and branch.
 * Every filter is a plain string.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetReportBadBillListReq : BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string OperId { get; set; }/*AllOperId*/
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
    }
}
