/*
 * Stock row pairing an item with a branch, with quantity, unit and sale price.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaPrReportItemstockBranchResp
    {
        public string ItemId { get; set; }

        public string ItemName { get; set; }

        public string BranchId { get; set; }

        public string BranchName { get; set; }

        /// <summary>
        /// Held as text, so parse it before doing arithmetic.
        /// </summary>
        public string StockQty { get; set; }

        public string UnitNo { get; set; }

        public string SalePrice { get; set; }
    }
}
