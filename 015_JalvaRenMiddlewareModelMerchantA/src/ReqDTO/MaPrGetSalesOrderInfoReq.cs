namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 销售订单摘要信息
    /// </summary>
    public class MaPrGetSalesOrderInfoReq:BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public string SheetType { get; set; }
    }
}
