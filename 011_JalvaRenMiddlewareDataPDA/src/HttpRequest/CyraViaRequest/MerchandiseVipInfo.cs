/*
 * Plain settable properties with no logic, filled from the data field of the GetMerchandiseVipInfo
 * reply in HttpRequestZT.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest
{
    /// <summary>
    /// 中台会员用于商品促销计价的信息(优惠标志、销售方式、会员折扣、卡类型)
    /// </summary>
    public class MerchandiseVipInfo
    {
        public string YhFlag { get; set; }

        public string SaleWay { get; set; }

        public decimal VipDiscount { get; set; }

        public string CardType { get; set; }

        public string VipCardTypeId { get; set; }
    }
}
