/*
 * Request for summed item requests in a date range, filtered by branch, SupId, item, sub-number
 * and operator.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    public class GetRequestItemSumReq : BaseReq
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
        public string BranchId { get; set; }
        public string SupId { get; set; }
        public string ItemId { get; set; }
        public string ItemSubNo { get; set; }
        public string OperId { get; set; }
        /// <summary>
        /// BranchIdLogin is kept apart from BranchId, so the queried branch and the login branch
        /// can differ.
        /// </summary>
        public string BranchIdLogin { get; set; }
    }
}
