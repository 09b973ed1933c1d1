/*
 * A shared Instance posts requests to the head-office API under the action name
 * AccessTokenValidate.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 校验访问令牌
    /// </summary>
    public class AccessTokenValidateDI : AbsHttpRequestDI
    {
        public static AccessTokenValidateDI Instance { get; } = new AccessTokenValidateDI();
    }
}
