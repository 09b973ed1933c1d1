/*
 * Payment flow row with every value as a string, including `PayAmt`, which `MaTPayssDetailRequest`
 * holds as a decimal.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class PostTPayssDetailResp
    {
        public string SheetNo { get; set; }
        public string FlowId { get; set; }
        public string PayWay { get; set; }
        public string PayAmt { get; set; }
        public string CoinNo { get; set; }
        public string SellWay { get; set; }
        public string TradeNo { get; set; }
        public string FreeFlag { get; set; }
    }
}
