/*
 * Item info report request filtered by item id, branch id and barcode.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrReportIteminfoReq : BaseReq
    {
        public string ItemId { get; set; }

        public string BranchId { get; set; }

        public string Barcode { get; set; }
    }
}
