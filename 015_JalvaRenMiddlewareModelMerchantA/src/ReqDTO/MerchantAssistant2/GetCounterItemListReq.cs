/*
 * Paged request for a counter's items in a branch. Page index and size travel as strings, so
 * nothing here checks that they are numeric.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetCounterItemListReq:BaseReq
    {
        public string CounterNo { get; set; }
        public string PageIndex { get; set; }
        public string PageSize { get; set; }
        public string BranchNo { get; set; }
    }
}
