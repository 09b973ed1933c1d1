/*
 * A shared Instance posts requests to the head-office API under the action name AccessToken.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.AccessTokenDI
{
    /// <summary>
    /// 获取访问令牌
    /// </summary>
    public class AccessTokenDI : AbsHttpRequestDI
    {
        public static AccessTokenDI Instance { get; } = new AccessTokenDI();
    }
}
