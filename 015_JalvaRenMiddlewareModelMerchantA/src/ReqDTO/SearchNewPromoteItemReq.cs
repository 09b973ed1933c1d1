/*
 * Promotion item search for a branch and an ERP customer, with a NewPromote string filter and
 * integer page and size fields for paging.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class SearchNewPromoteItemReq : BaseReq
    { 
        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }
        public string erpCustomerId { get; set; }

        public string NewPromote { get; set; }

        public int page { get; set; }
        public int size { get; set; }
    }
}
