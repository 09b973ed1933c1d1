/*
 * List request bounded by string dates and narrowed by operator, sheet number and branch, all
 * unparsed here.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
   public class StockGetUseBillListReq : BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string OperId { get; set; }/*AllOperId*/
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
    }
}
