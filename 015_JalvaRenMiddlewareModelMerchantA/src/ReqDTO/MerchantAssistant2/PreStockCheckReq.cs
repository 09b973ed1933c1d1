/*
 * Request listing stock-check sheets in a date range, filtered by operator, sheet number, branch
 * and shelf number, all as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class PreStockCheckReq:BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string OperId { get; set; }
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
        public string ShelfNo { get; set; }
    }
}
