namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    ///<summary>
    /// 门店供货 新增Pos占时销售单明细
    /// </summary>
    public class MaTSalessDetailRequest
    {
        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// FlowId
        /// </summary>
        public string FlowId { get; set; }

        /// <summary>
        /// ItemNo
        /// </summary>
        public string ItemNo { get; set; }

        /// <summary>
        /// ItemSubno
        /// </summary>
        public string ItemSubno { get; set; }

        /// <summary>
        /// SourcePrice
        /// </summary>
        public decimal SourcePrice { get; set; }

        /// <summary>
        /// SalePrice
        /// </summary>
        public decimal SalePrice { get; set; }

        /// <summary>
        /// SaleQty
        /// </summary>
        public decimal SaleQty { get; set; }

        /// <summary>
        /// SaleAmt
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// DeductRate
        /// </summary>
        public decimal DeductRate { get; set; }

        /// <summary>
        /// SpecFlag
        /// </summary>
        public string SpecFlag { get; set; }

        /// <summary>
        /// SpecFlowid
        /// </summary>
        public string SpecFlowid { get; set; }

        /// <summary>
        /// ItemClsno
        /// </summary>
        public string ItemClsno { get; set; }

        /// <summary>
        /// ResItem
        /// </summary>
        public string ResItem { get; set; }
    }
}
