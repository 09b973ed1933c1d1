namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Special price report row. SpecPrice and Discount are both strings, and the PriceType string
    /// appears next to them. StartDate and EndDate are text and are not checked for order here.
    /// </summary>
    public class MaPrReportItemspecResp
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
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// PriceType
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// StartDate
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// SpecPrice
        /// </summary>
        public string SpecPrice { get; set; }

        /// <summary>
        /// Discount
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName { get; set; }

    }
}
