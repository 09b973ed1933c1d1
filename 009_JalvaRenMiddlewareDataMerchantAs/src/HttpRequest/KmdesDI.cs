/*
 * A shared Instance posts requests to the head-office API under the action name Kmdes.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 会员卡号加解密（总部服务）
    /// </summary>
    public class KmdesDI : AbsHttpRequestDI
    {
        public static KmdesDI Instance { get; } = new KmdesDI();
    }
}
