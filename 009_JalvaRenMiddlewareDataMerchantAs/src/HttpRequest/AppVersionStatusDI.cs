/*
 * A shared Instance posts requests to the head-office API under the action name AppVersionStatus.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// App 版本状态
    /// </summary>
    public class AppVersionStatusDI : AbsHttpRequestDI
    {
        public static AppVersionStatusDI Instance { get; } = new AppVersionStatusDI();
    }
}
