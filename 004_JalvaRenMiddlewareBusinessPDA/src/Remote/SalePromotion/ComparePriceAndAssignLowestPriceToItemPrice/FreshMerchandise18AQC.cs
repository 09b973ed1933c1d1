/*
 * Mode C swaps mode A's fields: the first five digits give the amount and the last five give the
 * quantity. The unit price is the amount over the quantity.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18AQC : FreshMerchandise18AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            if (obj.SxFlag == "J")
            {
                obj.ResAmt = FirstFiveChars / obj.PluFreshAmt;
                obj.ResQty = LastFiveChars / obj.PluFreshQty;
            }
            else
            {
                obj.ResAmt =FirstFiveChars / obj.PluFreshAmt;
                obj.ResQty = LastFiveChars / 1000;
            }
            // e.g. ResAmt 24 over ResQty 0.8 gives ResPrice 30.
            obj.ResPrice = obj.ResAmt / obj.ResQty;
            ReCalcuAmtQty(obj);
        }
    }
}
