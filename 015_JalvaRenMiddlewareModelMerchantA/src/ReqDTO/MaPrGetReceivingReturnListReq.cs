namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 进货退货单列表
    /// </summary>
    public class MaPrGetReceivingReturnListReq:BaseReq
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupNo { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
    }
}
