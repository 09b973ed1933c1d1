namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    ///  门店盘点列表响应对象
    /// </summary>
    public class MaPrGetStocktakingListResp
    {
        /// <summary>
        /// SheetNo
        /// </summary>
        public string SheetNo { get; set; }

        /// <summary>
        /// VoucherNo
        /// </summary>
        public string VoucherNo { get; set; }

        /// <summary>
        /// BranchId
        /// </summary>
        public string BranchId { get; set; }

        /// <summary>
        /// BranchName
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// OperId
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// OperDate
        /// </summary>
        public string OperDate { get; set; }

        /// <summary>
        /// ApproveFlag
        /// </summary>
        public string ApproveFlag { get; set; }

        /// <summary>
        /// ReCheckFlag
        /// </summary>
        public string ReCheckFlag { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// OperName
        /// </summary>
        public string OperName { get; set; }

        /// <summary>
        /// YpSheetNo
        /// </summary>
        public string YpSheetNo { get; set; }

        /// <summary>
        /// ShelfName
        /// </summary>
        public string ShelfName { get; set; }

        /// <summary>
        /// ShelfNo
        /// </summary>
        public string ShelfNo { get; set; }

        /// <summary>
        /// TradeDate
        /// </summary>
        public string TradeDate { get; set; }
    }
}
