/*
 * Variant B treats FirstFiveChars as a quantity, divided by PluFreshQty when SxFlag is "J" and by
 * 1000 otherwise. The shared VIP and special-price comparisons follow.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using System;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise13AmtQtyB : FreshMerchandise13AmtQty
    {
        public override void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise13 obj)
        {

            if (obj.SxFlag == "J")
            {
                obj.ResQty = FirstFiveChars / obj.PluFreshQty;
            }
            else
            {
                obj.ResQty = FirstFiveChars / 1000;
            }


            // A zero quantity stops the sale with an exception naming ItemSubNo; e.g. "00000"
            // gives 0, while 1500 over 1000 gives 1.5.
            if (obj.ResQty == 0)
            {
                throw new Exception("扫描到的商品" + obj.ItemSubNo + "生鲜码解析重量为0,不能销售!");
            }

            CompareWithVipPrice(obj);
            CompareWithPosTspecPriceNewPrice(obj);
        }
        public override bool VilidateExt(string spec_flag)
        {
            return true;
        }
    }
}
