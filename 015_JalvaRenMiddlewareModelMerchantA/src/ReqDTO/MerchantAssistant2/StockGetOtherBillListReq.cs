/*
 * List request over a date range, narrowed by operator, sheet number and branch. The date bounds
 * are strings and are not parsed here.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetOtherBillListReq : BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string OperId { get; set; }/*AllOperId*/
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
    }
}
