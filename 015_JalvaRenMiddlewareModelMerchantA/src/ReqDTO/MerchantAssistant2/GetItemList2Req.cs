/*
 * Paged item search by class, search text, branch and operator.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetItemList2Req : BaseReq
    {
        public string ItemClsNo { get; set; }
        public string SeacharData { get; set; }
        /// <summary>
        /// PageIndex and PageSize are ints, so an unset page arrives as 0 rather than null.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string BranchNo { get; set; }
        public string OperId { get; set; }
    }
}
