namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 调价单-摘要信息
    /// </summary>
    public class MaPrGetPriceadjustmentInfoReq : BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }

    }
}
