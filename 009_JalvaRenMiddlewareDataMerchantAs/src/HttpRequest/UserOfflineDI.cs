/*
 * Exposes one shared UserOfflineDI instance; all other behaviour comes from AbsHttpRequestDI.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 用户下线
    /// </summary>
    public class UserOfflineDI : AbsHttpRequestDI
    {
        public static UserOfflineDI Instance { get; } = new UserOfflineDI();
    }
}
