namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 打标申请单-列表
    /// </summary>
    public class MaPrGetPrintCodeListReq : BaseReq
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
