namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 销售单-摘要信息
    /// </summary>
    public class MaPrGetSalesInfoReq : BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }

    }
}
