namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Receiving return line. Unlike the receiving note line it has no SalePrice, ItemSize or
    /// ProductDate fields, but it does include ItemClsId. Price, quantity and SubAmt are strings
    /// that callers must parse before doing any arithmetic.
    /// </summary>
    public class MaPrGetReceivingReturnInfoResp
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
        /// ItemClsId
        /// </summary>
        public string ItemClsId { get; set; }
    }
}
