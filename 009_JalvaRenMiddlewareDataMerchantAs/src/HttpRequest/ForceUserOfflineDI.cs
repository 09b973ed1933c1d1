/*
 * A shared Instance posts requests to the head-office API under the action name ForceUserOffline.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 强制用户下线
    /// </summary>
    public class ForceUserOfflineDI : AbsHttpRequestDI
    {
        public static ForceUserOfflineDI Instance { get; } = new ForceUserOfflineDI();
    }
}
