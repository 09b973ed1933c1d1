/*
 * A shared Instance posts requests to the head-office API under the action name CheckGrantState.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 查询授权状态
    /// </summary>
    public class CheckGrantStateDI : AbsHttpRequestDI
    {
        public static CheckGrantStateDI Instance { get; } = new CheckGrantStateDI();
    }
}
