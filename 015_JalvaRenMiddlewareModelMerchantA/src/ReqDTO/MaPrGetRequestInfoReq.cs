namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 要货单详单
    /// </summary>
    public class MaPrGetRequestInfoReq : BaseReq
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
