namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales return list row. Status is an int and Memo and VoucherNo are present. The field order
    /// differs from the sales list row, so any code that depends on field position must be checked
    /// against this type.
    /// </summary>
    public class MaPrGetSalesReturnListResp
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
        /// BranchIdDb
        /// </summary>
        public string BranchIdDb { get; set; }

        /// <summary>
        /// BranchNameDb
        /// </summary>
        public string BranchNameDb { get; set; }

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
        /// TotalAmt
        /// </summary>
        public string TotalAmt { get; set; }

        /// <summary>
        /// ApproveFlag
        /// </summary>
        public string ApproveFlag { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// OrderManName
        /// </summary>
        public string OrderManName { get; set; }

        /// <summary>
        /// VoucherNo
        /// </summary>
        public string VoucherNo { get; set; }
    }
}
