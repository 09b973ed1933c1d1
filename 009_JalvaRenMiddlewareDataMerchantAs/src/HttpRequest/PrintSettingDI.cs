/*
 * A shared Instance posts requests to the head-office API under the action name PrintSetting.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 总部的打印设置
    /// </summary>
    public class PrintSettingDI : AbsHttpRequestDI
    {
        public static PrintSettingDI Instance { get; } = new PrintSettingDI();
    }
}
