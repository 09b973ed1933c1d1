/*
 * A shared Instance posts requests to the head-office API under the action name Belmevel.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 磁条卡号解密（总部服务）
    /// </summary>
    public class BelmevelDI : AbsHttpRequestDI
    {
        public static BelmevelDI Instance { get; } = new BelmevelDI();
    }
}
