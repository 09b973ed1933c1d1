/*
 * Per-branch item stock request filtered by item, operator and barcode.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportItemstockBranchReq : BaseReq
    {
        public string ItemId { get; set; }

        public string OperId { get; set; }

        public string Barcode { get; set; }
    }
}
