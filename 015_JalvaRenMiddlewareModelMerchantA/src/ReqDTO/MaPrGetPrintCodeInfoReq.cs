namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 打标申请单-摘要信息
    /// </summary>
    public class MaPrGetPrintCodeInfoReq : BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
    }
}
