/*
 * Logic-free holder for the OrderUpload reply's data, handed back as the last tuple item by
 * HttpRequestZT's order upload methods.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest
{
    /// <summary>
    /// 订单上报中台的应答：本单积分、会员总积分、应得积分、超出积分上限的部分
    /// </summary>
    public class UploadOrderRespose
    {
        public decimal integral { get; set; }

        public decimal totalIntegral { get; set; }

        public decimal deservedIntegral { get; set; }

        public decimal overIntegralLimit { get; set; }
    }
}
