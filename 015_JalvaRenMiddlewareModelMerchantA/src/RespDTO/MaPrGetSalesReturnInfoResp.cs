namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales return line, the widest of the sales line shapes: it has OriginalPrice, OldFlowId,
    /// OldQty, ItemClsId and Memo. Every value is a string. Adding a field here does not add it to
    /// MaPrGetSalesInfoResp, which is declared separately.
    /// </summary>
    public class MaPrGetSalesReturnInfoResp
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
        /// OriginalPrice
        /// </summary>
        public string OriginalPrice { get; set; }

        /// <summary>
        /// OldFlowId
        /// </summary>
        public string OldFlowId { get; set; }

        /// <summary>
        /// OldQty
        /// </summary>
        public string OldQty { get; set; }

        /// <summary>
        /// ItemClsId
        /// </summary>
        public string ItemClsId { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }
    }
}
