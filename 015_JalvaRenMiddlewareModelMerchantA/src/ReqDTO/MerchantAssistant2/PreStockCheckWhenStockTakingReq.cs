/*
 * Request tied to a stock take, naming an operator, a branch, a PCSheetNo and a SheetNo, with
 * ReCheck sent as a string flag.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class PreStockCheckWhenStockTakingReq:BaseReq
    {
        public string OperId { get; set; }
        public string BranchNo { get; set; }
        public string PCSheetNo { get; set; }
        public string SheetNo { get; set; }
        public string ReCheck { get; set; }
    }
}
