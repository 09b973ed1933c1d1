/*
 * Item spec report request filtered by item, operator and branch.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportItemspecReq : BaseReq
    {
        public string ItemId { get; set; }

        public string OperId { get; set; }

        public string BranchId { get; set; }

    }
}
