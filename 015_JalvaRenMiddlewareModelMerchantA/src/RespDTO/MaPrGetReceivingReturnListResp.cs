namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Receiving return list row. BranchIdDb and BranchNameDb carry a second branch next to
    /// BranchId and BranchName, and both supplier and customer fields are present. Status is a
    /// string here, while the sales list types use int, so a shared mapping must not assume a
    /// single Status type across them.
    /// </summary>
    public class MaPrGetReceivingReturnListResp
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
        public string Status { get; set; }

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
