/*
 * Mode D swaps mode B's fields: the first five digits over 100 give the unit price and the last
 * five give the quantity. The amount is their product.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18AQD : FreshMerchandise18AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            if (obj.SxFlag == "J")
            {
                obj.ResPrice = FirstFiveChars / 100;

                obj.ResQty =  LastFiveChars /obj.PluFreshQty ;
            }
            else
            {
                obj.ResPrice = FirstFiveChars / 100;
                obj.ResQty =  LastFiveChars / 1000;
            }


            // e.g. ResPrice 12.5 and ResQty 2 give ResAmt 25.
            obj.ResAmt = obj.ResQty * obj.ResPrice;
            ReCalcuAmtQty(obj);
        }
    }
}
