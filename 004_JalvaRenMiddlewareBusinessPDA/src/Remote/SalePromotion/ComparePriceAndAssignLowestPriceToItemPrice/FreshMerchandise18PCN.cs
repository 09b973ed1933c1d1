/*
 * Keeps the price parsed from the code. ItemPrice and SourcePrice take ResPrice, and a VIP
 * discount ratio is applied when YhFlag is "1", SaleWay is "0" and VipDiscount is strictly between
 * 0 and 1.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18PCN : FreshMerchandise18PC
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            obj.ItemPrice = obj.ResPrice;
            obj.SourcePrice = obj.ResPrice;

            if (obj.YhFlag == "1" && obj.SaleWay == "0" && obj.VipDiscount > 0 && obj.VipDiscount < 1)
            {
                // e.g. ResPrice 20 and ResAmt 40 at VipDiscount 0.9 become 18 and 36.
                obj.ResPrice = obj.ResPrice * obj.VipDiscount;
                obj.ResAmt = obj.ResAmt * obj.VipDiscount;

                obj.ItemPrice = obj.ResPrice;
                obj.SourcePrice = obj.ResPrice;

            }
        }

        }
}
