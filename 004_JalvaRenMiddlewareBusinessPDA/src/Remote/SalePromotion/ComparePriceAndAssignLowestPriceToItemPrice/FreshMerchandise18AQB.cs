/*
 * Mode B reads the first five digits as quantity and the last five, over 100, as unit price. The
 * amount is their product, taken before ReCalcuAmtQty.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18AQB : FreshMerchandise18AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            if (obj.SxFlag == "J")
            {
                obj.ResQty = FirstFiveChars / obj.PluFreshQty;
                obj.ResPrice= LastFiveChars/100;
            }
            else
            {
                obj.ResQty = FirstFiveChars / 1000;
                obj.ResPrice = LastFiveChars / 100;
            }


            // e.g. ResQty 2 and last digits 1990, which give 19.9, make ResAmt 39.8.
            obj.ResAmt = obj.ResQty* obj.ResPrice;
            ReCalcuAmtQty(obj);
        }
    }
}
