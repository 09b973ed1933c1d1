/*
 * A shared Instance posts requests to the head-office API under the action name
 * GetXiangQianPayInfo.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 享钱支付信息
    /// </summary>
    public class GetXiangQianPayInfoDI : AbsHttpRequestDI
    {
        public static GetXiangQianPayInfoDI Instance { get; } = new GetXiangQianPayInfoDI();
    }
}
