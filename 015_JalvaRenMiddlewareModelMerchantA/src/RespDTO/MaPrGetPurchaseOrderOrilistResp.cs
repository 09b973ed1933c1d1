namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// Purchase order list row in the same shape as MaPrGetPurchaseOrderListResp, except that
    /// Status is an int here rather than a string, and there are no OrderManName or Memo fields.
    /// Any mapping between the two types has to convert Status.
    /// </summary>
    public class MaPrGetPurchaseOrderOrilistResp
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
        /// SupNo
        /// </summary>
        public string SupNo { get; set; }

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
        /// SupName
        /// </summary>
        public string SupName { get; set; }

        /// <summary>
        /// ApproveFlag
        /// </summary>
        public string ApproveFlag { get; set; }

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName { get; set; }

    }
}
