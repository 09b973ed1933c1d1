namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales line in the same shape as MaPrGetSalesReturnInfoResp but without Memo. OldFlowId and
    /// OldQty let it reference an earlier line. Prices, quantities and SubAmt are strings; nothing
    /// here checks that SubAmt agrees with price times quantity.
    /// </summary>
    public class MaPrGetSalesInfoResp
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
    }
}
