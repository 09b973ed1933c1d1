namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    ///  门店供货调拨入库列表 响应对象
    /// </summary>
    public class MaPrGetTransferinListResp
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

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// VoucherNo
        /// </summary>
        public string VoucherNo { get; set; }

    }
}
