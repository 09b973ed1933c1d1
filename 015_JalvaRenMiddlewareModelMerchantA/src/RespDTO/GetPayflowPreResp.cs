/*
 * One payment flow row of a sheet, with amount, pay way, coin, card, sell way and bill number all
 * as strings, plus a trade number.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class GetPayflowPreResp
    {
        public string SheetNo { get; set; }
        public string FlowId { get; set; }
        public string PayAmount { get; set; }
        public string PayWay { get; set; }
        public string CoinNo { get; set; }
        public string CardNo { get; set; }
        public string SellWay { get; set; }
        public string BillNo { get; set; }
        public string Amount { get; set; }
        //新增交易单号 付款方式是10097有
        public string XddTradeNo { get; set; }
    }
}
