/*
 * Mode A reads the first five digits as quantity and the last five as amount. The unit price is
 * their ratio, taken before ReCalcuAmtQty.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18AQA : FreshMerchandise18AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            if (obj.SxFlag == "J")
            {
                obj.ResQty = FirstFiveChars / obj.PluFreshQty;
                obj.ResAmt = LastFiveChars / obj.PluFreshAmt;
            }
            else
            {
                obj.ResQty = FirstFiveChars / 1000;
                obj.ResAmt = LastFiveChars / obj.PluFreshAmt;
            }

            // e.g. ResQty 1.5 and ResAmt 30 give ResPrice 20.
            obj.ResPrice = obj.ResAmt /obj.ResQty;

            ReCalcuAmtQty(obj);
        }
    }
}
