/*
 * A shared Instance posts requests to the head-office API under the action name PayAccount.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 总部的支付账户设置
    /// </summary>
    public class PayAccountDI : AbsHttpRequestDI
    {
        public static PayAccountDI Instance { get; } = new PayAccountDI();
    }
}
