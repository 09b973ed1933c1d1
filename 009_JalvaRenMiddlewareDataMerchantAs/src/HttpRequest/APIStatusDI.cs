/*
 * A shared Instance posts requests to the head-office API under the action name APIStatus.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 上报经双工分包上传的单据处理结果（盘点等）
    /// </summary>
    public class APIStatusDI : AbsHttpRequestDI
    {
        public static APIStatusDI Instance { get; } = new APIStatusDI();
    }
}
