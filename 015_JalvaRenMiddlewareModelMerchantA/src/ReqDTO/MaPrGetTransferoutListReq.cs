namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取店调出单列表
    /// </summary>
    public class MaPrGetTransferoutListReq:BaseReq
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
        /// 门店编码
        /// </summary>
        public string BranchId { get; set; }
        /// <summary>
        /// 配送中心门店编码
        /// </summary>
        public string BranchIdDb { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string SheetType { get; set; }
    }
}
