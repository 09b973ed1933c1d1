/*
 * Lets one special price override the price parsed from an 18-character code. When
 * PosTspecPriceNew exists and its positive new_saleprice is below ItemPrice, SetSpecialPrice
 * copies its fields. ResPrice and SpecPrice then both end at the lower value; e.g. 8 against 10
 * gives 8.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18PCY : FreshMerchandise18PC
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            decimal localMinimumPrice= obj.ItemPrice;

            if (obj.PosTspecPriceNew != null && obj.PosTspecPriceNew.new_saleprice > 0 && obj.PosTspecPriceNew.new_saleprice < localMinimumPrice)
            {
                SetSpecialPrice(obj);
                localMinimumPrice = obj.SpecPrice;
            }

            obj.ResPrice = localMinimumPrice;
            obj.SpecPrice = localMinimumPrice;
        }

        /// <summary>
        /// Unlike the shared helper in MerchandiseAmtQty, this copy also sets Count from
        /// onebuy_qty. PosTspecPriceNew must be non-null.
        /// </summary>
        public void SetSpecialPrice(FreshMerchandise18 obj)
        {
            obj.SpecFlagId = obj.PosTspecPriceNew.flow_id;
            obj.SpecFlag = obj.PosTspecPriceNew.spec_flag;
            obj.SpecPrice = obj.PosTspecPriceNew.new_saleprice;
            obj.FlowId = obj.PosTspecPriceNew.flow_id;
            obj.DeductRate = obj.PosTspecPriceNew.deduct_rate;
            obj.Count = obj.PosTspecPriceNew.onebuy_qty;
        }
    }
}
