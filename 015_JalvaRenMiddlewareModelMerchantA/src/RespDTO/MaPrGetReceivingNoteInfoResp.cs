namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// One line of a receiving note. Every value, including prices, quantities and UnitFactor, is
    /// carried as a string, so callers must parse them before doing arithmetic. OldFlowId and
    /// OldQty sit next to FlowId and ActuralQty so that the line can be compared with an earlier
    /// one; ProductArea and Memo extend the base line shape.
    /// </summary>
    public class MaPrGetReceivingNoteInfoResp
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
        /// ProductDate
        /// </summary>
        public string ProductDate { get; set; }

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

        /// <summary>
        /// ProductArea
        /// </summary>
        public string ProductArea { get; set; }
    }
}
