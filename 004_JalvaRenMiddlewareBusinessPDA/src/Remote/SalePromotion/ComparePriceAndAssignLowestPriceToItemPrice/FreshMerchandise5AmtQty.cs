/*
 * Prices a FreshMerchandise5 item. The VIP price is applied first, then a special price below
 * ItemPrice is copied in, so SpecPrice ends as the lower of the two.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise5AmtQty : MerchandiseAmtQty
    {
        public static FreshMerchandise5AmtQty Create()
        {
            FreshMerchandise5AmtQty FreshMerchandise5AmtQty = new FreshMerchandise5AmtQty();
            return FreshMerchandise5AmtQty;
        }

        public virtual void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise5 obj)
        {
            CompareWithVipPrice(obj);

            decimal localMinimumPrice= obj.ItemPrice;

            // ItemPrice already reflects the VIP step here; e.g. ItemPrice 10 and new_saleprice 8
            // leave SpecPrice 8, with the record's fields copied.
            if(obj.PosTspecPriceNew!=null &&  obj.PosTspecPriceNew.new_saleprice < obj.ItemPrice)
            {
                GetSpecialPriceDetailInfoFromDatebase(obj);

                localMinimumPrice = obj.SpecPrice;
            }

            obj.SpecPrice = localMinimumPrice;
        }
    }
}
