namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Temporary sales ticket header. It repeats every field of MaTSalessMasterRequest and adds
    /// XqOrderType, XqBranchLoginNumber and member_id; it does not inherit from that type. SaleAmt
    /// is a decimal here, while the response types carry amounts as strings. The file path says
    /// ReqDTO but the namespace is RespDTO, so callers must use the RespDTO namespace.
    /// </summary>
    public class MaTSalessMasterBakRequest
    {
        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// BranchNo
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// VipNo
        /// </summary>
        public string VipNo { get; set; }

        /// <summary>
        /// SaleAmt
        /// </summary>
        public decimal SaleAmt { get; set; }

        /// <summary>
        /// CashierNo
        /// </summary>
        public string CashierNo { get; set; }

        /// <summary>
        /// OperDate
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// CashNo
        /// </summary>
        public string CashNo { get; set; }

        /// <summary>
        /// UpFlag
        /// </summary>
        public string UpFlag { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// SaleWay
        /// </summary>
        public string SaleWay { get; set; }

        /// <summary>
        /// SourceSheetNo
        /// </summary>
        public string SourceSheetNo { get; set; }

        /// <summary>
        /// XqOrderType 
        /// </summary>
        public string XqOrderType { get; set; }

        /// <summary>
        /// XqBranchLoginNumber 
        /// </summary>
        public string XqBranchLoginNumber { get; set; }

        /// <summary>
        /// member_id 
        /// </summary>
        public string member_id { get; set; }
    }
}
