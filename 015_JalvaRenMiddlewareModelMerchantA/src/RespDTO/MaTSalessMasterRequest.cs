namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    /// <summary>
    /// 门店供货 新增Pos占时销售单主档关联门店供货单 并生成任务
    /// </summary>
    public class MaTSalessMasterRequest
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
    }
}
