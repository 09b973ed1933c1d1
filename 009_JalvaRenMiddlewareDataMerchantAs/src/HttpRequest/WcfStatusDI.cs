namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 上报 WCF 双工通道状态
    /// </summary>
    public class WcfStatusDI : AbsHttpRequestDI
    {
        public static WcfStatusDI Instance { get; } = new WcfStatusDI();
    }
}
