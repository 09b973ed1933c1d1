namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Special price row for one branch and item. SpePrice and Discount are both strings, and the
    /// type does not say which of them applies. StartDate and EndDate are strings with no parsing
    /// here. SaleQnty and SoldQnty are also strings, so callers must parse them before comparing
    /// the two.
    /// </summary>
    public class MaPrGetSpecPriceResp
    {
        /// <summary>
        /// BranchId
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// Barcode
        /// </summary>
        public string Barcode { get; set; }

        /// <summary>
        /// SpecialType
        /// </summary>
        public string SpecialType { get; set; }

        /// <summary>
        /// SpePrice
        /// </summary>
        public string SpePrice { get; set; }

        /// <summary>
        /// Discount
        /// </summary>
        public string Discount { get; set; }

        /// <summary>
        /// StartDate
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// SaleQnty
        /// </summary>
        public string SaleQnty { get; set; }

        /// <summary>
        /// SoldQnty
        /// </summary>
        public string SoldQnty { get; set; }

        /// <summary>
        /// Sn
        /// </summary>
        public string Sn { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string UnitNo { get; set; }
    }
}
