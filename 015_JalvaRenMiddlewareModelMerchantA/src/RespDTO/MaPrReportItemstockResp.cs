namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Stock report row per item and branch. StockQty is a string and must be parsed before any
    /// totals. Barcode sits at the end of the field list.
    /// </summary>
    public class MaPrReportItemstockResp
    {
        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// BranchId
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// StockQty
        /// </summary>
        public string StockQty { get; set; }

        /// <summary>
        /// UnitNo
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// SalePrice
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode { get; set; }
    }
}
