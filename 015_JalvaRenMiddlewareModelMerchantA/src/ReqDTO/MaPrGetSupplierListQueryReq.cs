namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取供应商列表(供进销存模块使用)
    /// </summary>
    public class MaPrGetSupplierListQueryReq : BaseReq
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 供应商增加的字段：单据类型
        /// </summary>
        public string QueryType { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string SheetType { get; set; }
    }
}
