/*
 * Payment flow row with decimal amounts, unlike the all-string `PostTPayssDetailResp`. It adds
 * shop and platform discount amounts with descriptions, plus the amounts borne by the shop and by
 * the user.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class MaTPayssDetailRequest
    {
        /// <summary>
        /// 新增支出流水
        /// </summary>
        /// <param name="SellWay">10正常销售20预订</param>
        /// <param name="PayWay">10 现金 20 银联卡 21 微信扫码 22 支付宝扫码 23 其他 24 名品折扣 25 会员抵扣 26 现金券</param>
        public string SheetNo { get; set; }
        public string FlowId { get; set; }
        public string PayWay { get; set; }
        /// <summary>
        /// Decimal amount paid on this flow; 0 if not set.
        /// </summary>
        public decimal PayAmt { get; set; }
        public string CoinNo { get; set; }
        public string SellWay { get; set; }
        public string TradeNo { get; set; }
        /// <summary>
        /// 不营业默认0
        /// </summary>
        public string FreeFlag { get; set; }
        /// <summary>
        /// `ShopDiscountAmount`, `PlatformDiscountAmount`, `ShopAmount` and `UserAmount` are
        /// decimals that default to 0, and each discount has its own description string.
        /// </summary>
        public decimal ShopDiscountAmount { get; set; }
        public string ShopDiscountAmountDesc { get; set; }
        public decimal PlatformDiscountAmount { get; set; }
        public string PlatformDiscountAmountDesc { get; set; }
        public decimal ShopAmount { get; set; }
        public decimal UserAmount { get; set; }
    }
}
