namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales detail line without ItemName, SalePrice or ItemSize. A display name has to be looked
    /// up separately from ItemId. All amounts are strings.
    /// </summary>
    public class MaPrGetSalesDetailResp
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
    }
}
