namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales order list row with an int Status, supplier and customer fields, and a ValidDate.
    /// CreditAmt is a string, like TotalAmt, and appears only on this list type. There are no
    /// BranchIdDb or BranchNameDb fields, unlike MaPrGetSalesOriListResp.
    /// </summary>
    public class MaPrGetSalesOrderOriListResp
    {
        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// BranchId
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// SupNo
        /// </summary>
        public string SupNo { get; set; }

        /// <summary>
        /// SupName
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// CustNo
        /// </summary>
        public string CustNo { get; set; }

        /// <summary>
        /// CustName
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// OrderMan
        /// </summary>
        public string OrderMan { get; set; }

        /// <summary>
        /// OperId
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// OperDate
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// ValidDate
        /// </summary>
        public string ValidDate { get; set; }

        /// <summary>
        /// TotalAmt
        /// </summary>
        public string TotalAmt { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// ApproveFlag
        /// </summary>
        public string ApproveFlag { get; set; }

        /// <summary>
        /// OrderManName
        /// </summary>
        public string OrderManName { get; set; }

        /// <summary>
        /// CreditAmt
        /// </summary>
        public string CreditAmt { get; set; }
    }
}
