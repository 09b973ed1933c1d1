namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    /// <summary>
    /// 获取特价信息
    /// </summary>
    public class MaPrGetSpecPriceReq:BaseReq
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo { get; set; }
    }
}
