namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 销售单-列表
    /// </summary>
    public class MaPrGetSalesListReq : BaseReq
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
        /// <summary>
        /// 支付状态
        /// 0=未支付
        /// </summary>
        public string PayStatus { get; set; }
    }
}
