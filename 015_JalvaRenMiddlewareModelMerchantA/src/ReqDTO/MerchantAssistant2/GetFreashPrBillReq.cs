namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2
{
    /// <summary>
    /// 获取采购申请单主表()
    /// </summary>
    public class GetFreashPrBillReq : BaseReq
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public string StartDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 关键词
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
    }
}
