namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 门店供货通_采购进货
    /// </summary>
    public class MaPrGetPurchaseOrderListResp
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
        public string Status { get; set; }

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

        /// <summary>
        /// OrderManName
        /// </summary>
        public string OrderManName { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }

    }
}
