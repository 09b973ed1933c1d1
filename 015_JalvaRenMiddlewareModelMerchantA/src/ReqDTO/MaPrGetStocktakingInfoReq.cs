namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 盘点单摘要信息
    /// </summary>
    public class MaPrGetStocktakingInfoReq:BaseReq
    {
        /// <summary>
        /// 单据编码
        /// </summary>
        public string SheetNo { get; set; }
    }
}
