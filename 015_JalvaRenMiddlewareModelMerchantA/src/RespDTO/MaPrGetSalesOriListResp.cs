namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Sales list row with BranchIdDb and BranchNameDb next to the branch fields. Status is an int.
    /// It has neither ValidDate nor Memo, so code shared with MaPrGetSalesReturnListResp must not
    /// read either of those.
    /// </summary>
    public class MaPrGetSalesOriListResp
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
        /// OrderManName
        /// </summary>
        public string OrderManName { get; set; }
    }
}
