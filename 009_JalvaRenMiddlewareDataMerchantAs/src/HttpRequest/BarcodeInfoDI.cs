/*
 * A shared Instance posts requests to the head-office API under the action name BarcodeInfo.
 */
namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 条码信息（总部商品库）
    /// </summary>
    public class BarcodeInfoDI : AbsHttpRequestDI
    {
        public static BarcodeInfoDI Instance { get; } = new BarcodeInfoDI();
    }
}
