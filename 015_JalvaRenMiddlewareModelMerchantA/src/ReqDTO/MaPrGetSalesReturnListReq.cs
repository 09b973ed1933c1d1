namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取销售退货单列表
    /// </summary>
    public class MaPrGetSalesReturnListReq :BaseReq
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
        /// 客户编码
        /// </summary>
        public string CustNo { get; set; }
    }
}
