namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 根据供应商查询要货订单列表
    /// </summary>
    public class MaPrGetRequestOrilistReq:BaseReq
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
    }
}
