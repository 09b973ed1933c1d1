/*
 * Gives GeneralMerchandise items the same flow as the FreshMerchandise5 pricer. Create returns a
 * new instance, and the compare step applies the VIP price, then takes a lower special price into
 * SpecPrice or keeps ItemPrice.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.General;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class GeneralMerchandiseAmtQty: MerchandiseAmtQty
    {
        public static GeneralMerchandiseAmtQty Create()
        {
            GeneralMerchandiseAmtQty GeneralMerchandiseAmtQty = new GeneralMerchandiseAmtQty();
            return GeneralMerchandiseAmtQty;
        }

        public virtual void ComparePriceAndAssignLowestPriceToItemPrice(GeneralMerchandise obj)
        {
            CompareWithVipPrice(obj);

            decimal localMinimumPrice = obj.ItemPrice;

            // The comparison is strict: a new_saleprice equal to ItemPrice leaves SpecPrice at
            // ItemPrice, and the record's fields are not copied.
            if (obj.PosTspecPriceNew != null && obj.PosTspecPriceNew.new_saleprice < obj.ItemPrice)
            {
                GetSpecialPriceDetailInfoFromDatebase(obj);

                localMinimumPrice = obj.SpecPrice;
            }

            obj.SpecPrice =  localMinimumPrice;
        }
    }
}
