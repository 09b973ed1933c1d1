/*
 * Steps shared by every pricer: a VIP check that may lower ItemPrice, and a copy of the attached
 * special-price record onto the item.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class MerchandiseAmtQty
    {
        public void CompareWithVipPrice(MerchandiseBase obj)
        {
            // Runs only when YhFlag is "1". GetVipPrice is called with SaleWay before VipPrice is
            // read, and ItemPrice is replaced only if strictly lower, e.g. 9.5 against 10.
            if (obj.YhFlag == "1")
            {
                obj.GetVipPrice(obj.SaleWay);
                if (obj.VipPrice < obj.ItemPrice)
                {
                    obj.ItemPrice = obj.VipPrice;
                }
            }
        }

        /// <summary>
        /// flow_id fills both SpecFlagId and FlowId. Callers check that PosTspecPriceNew is
        /// non-null first.
        /// </summary>
        public void GetSpecialPriceDetailInfoFromDatebase(MerchandiseBase obj)
        {
            obj.SpecFlagId= obj.PosTspecPriceNew.flow_id;
            obj.SpecPrice = obj.PosTspecPriceNew.new_saleprice;
            obj.SpecFlag = obj.PosTspecPriceNew.spec_flag;
            obj.FlowId = obj.PosTspecPriceNew.flow_id;
            obj.DeductRate = obj.PosTspecPriceNew.deduct_rate;
        }
    }
}
