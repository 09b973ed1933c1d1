/*
 * Variant A treats FirstFiveChars as an amount, divided by PluFreshAmt into ResAmt. The quantity
 * then follows from the lowest unit price found in the special-price list.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using System.Linq;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise13AmtQtyA : FreshMerchandise13AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise13 obj)
        {
            obj.ResAmt = FirstFiveChars / obj.PluFreshAmt;
            obj.Is13A = true;
            decimal localMinimumPrice = obj.ItemPrice;
            // GetNoMemberSpecialPrice runs before PosTspecPriceNewList is read.
            obj.GetNoMemberSpecialPrice();
            // The lowest positive new_saleprice is taken only when at least one entry undercuts
            // ItemPrice; e.g. ItemPrice 12 with entries 0, 9 and 11 picks 9.
            if (obj.PosTspecPriceNewList != null && obj.PosTspecPriceNewList.Where(r => r.new_saleprice > 0 && r.new_saleprice < localMinimumPrice).FirstOrDefault()!=null)
            {
                PosTspecPriceNew1 PosTspecPriceNew1 = obj.PosTspecPriceNewList.Where(r => r.new_saleprice > 0).OrderBy(r => r.new_saleprice).First();

                obj.SpecPrice  = PosTspecPriceNew1.new_saleprice;
                obj.SpecFlag   = PosTspecPriceNew1.spec_flag;
                obj.FlowId     = PosTspecPriceNew1.flow_id;
                obj.DeductRate = PosTspecPriceNew1.deduct_rate;
                localMinimumPrice = obj.SpecPrice;

            }

            obj.ResPrice = localMinimumPrice;

            // ResQty is fixed here, before the VIP and single special-price steps run; e.g. ResAmt
            // 18 at price 9 gives 2, and those later price changes do not recompute it.
            obj.ResQty = obj.ResAmt / obj.ResPrice;
            CompareWithVipPrice(obj);
            CompareWithPosTspecPriceNewPrice(obj);
        }

        public override bool VilidateExt(string spec_flag)
        {
            return true;
        }
    }
}
