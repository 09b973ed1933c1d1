namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Receiving note line in a narrower shape than MaPrGetReceivingNoteInfoResp. It stops at
    /// ItemSize, so it has no OriginalPrice, OldFlowId, OldQty, ItemClsId, Memo or ProductArea.
    /// Numeric values are strings and are not parsed by this type.
    /// </summary>
    public class MaPrGetReceivingNoteOriinfoResp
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
    }
}
