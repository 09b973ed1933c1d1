namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Item report row. SalePrice, PfPrice, PurchasePrice and VipPrice are separate string fields,
    /// and none of them is derived from another here. ShelfNo and SupName are included for display.
    /// </summary>
    public class MaPrReportIteminfoResp
    {
        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// SalePrice
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// PfPrice
        /// </summary>
        public string PfPrice { get; set; }

        /// <summary>
        /// PurchasePrice
        /// </summary>
        public string PurchasePrice { get; set; }

        /// <summary>
        /// SupName
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// ShelfNo
        /// </summary>
        public string ShelfNo { get; set; }

        /// <summary>
        /// VipPrice
        /// </summary>
        public string VipPrice { get; set; }

        /// <summary>
        /// UnitNo
        /// </summary>
        public string UnitNo { get; set; }
    }
}
