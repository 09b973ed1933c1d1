/*
 * Sale header with the same members as `MaTSalessMasterReq1`, except that `SaleAmt` is a string
 * where that class uses a decimal `SubAmt`.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PosTSalessMasterResp
    {
        public string SheetNo { get; set; }
        public string BranchNo { get; set; }
        public string VipNo { get; set; }
        public string SaleAmt { get; set; }
        public string CashierNo { get; set; }
        public string OperDate { get; set; }
        public string CashNo { get; set; }
        public string UpFlag { get; set; }
        public string Memo { get; set; }
        public string SaleWay { get; set; }
        public string SourceSheetNo { get; set; }
    }
}
