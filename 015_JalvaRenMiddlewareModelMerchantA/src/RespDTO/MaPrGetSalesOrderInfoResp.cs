namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales order line. It keeps SalePrice, ItemSize and ItemClsId, but has no OriginalPrice or
    /// the Old* fields found on the sales and return lines. Numeric values are strings.
    /// </summary>
    public class MaPrGetSalesOrderInfoResp
    {
        /// <summary>
        /// FlowId
        /// </summary>
        public string FlowId { get; set; }

        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// ItemId
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// ItemName
        /// </summary>
        public string ItemName { get; set; }

        /// <summary>
        /// ItemSubno
        /// </summary>
        public string ItemSubno { get; set; }

        /// <summary>
        /// UnitFactor
        /// </summary>
        public string UnitFactor { get; set; }

        /// <summary>
        /// UnitNo
        /// </summary>
        public string UnitNo { get; set; }

        /// <summary>
        /// ActuralPrice
        /// </summary>
        public string ActuralPrice { get; set; }

        /// <summary>
        /// ActuralQty
        /// </summary>
        public string ActuralQty { get; set; }

        /// <summary>
        /// SubAmt
        /// </summary>
        public string SubAmt { get; set; }

        /// <summary>
        /// SalePrice
        /// </summary>
        public string SalePrice { get; set; }

        /// <summary>
        /// ItemSize
        /// </summary>
        public string ItemSize { get; set; }

        /// <summary>
        /// ItemClsId
        /// </summary>
        public string ItemClsId { get; set; }
    }
}
