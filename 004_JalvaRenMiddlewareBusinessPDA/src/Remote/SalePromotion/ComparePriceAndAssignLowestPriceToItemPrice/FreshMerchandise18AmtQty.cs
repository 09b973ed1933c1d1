/*
 * Base for pricing 18-character fresh codes. Create picks mode A, B, C or D from the
 * pos_plu_freshno18 setting and parses two five-digit fields from ItemSubNo. Each mode's override
 * derives ResQty, ResAmt and ResPrice from those fields, then calls ReCalcuAmtQty. That method
 * applies the VIP price and passes the item to the FreshMerchandise18PC strategy chosen by
 * pos_18sxprc_nochg.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise18AmtQty: MerchandiseAmtQty
    {
        /// <summary>
        /// 13位和18位生鲜码前5字符
        /// </summary>
        public decimal FirstFiveChars { get; set; }

        /// <summary>
        /// 13位和18位生鲜码后5字符
        /// </summary>
        public decimal LastFiveChars { get; set; }

        public static FreshMerchandise18AmtQty Create(string ItemSubNo)
        {
            FreshMerchandise18AmtQty FreshMerchandise18AmtQty = null;
            SystSystem systSystem = new SystSystem();

            switch (systSystem.GetSystSystem("pos_plu_freshno18"))
            {
                case "A":
                    FreshMerchandise18AmtQty = new FreshMerchandise18AQA();
                    break;
                case "B":
                    FreshMerchandise18AmtQty = new FreshMerchandise18AQB();
                    break;
                case "C":
                    FreshMerchandise18AmtQty = new FreshMerchandise18AQC();
                    break;
                case "D":
                    FreshMerchandise18AmtQty = new FreshMerchandise18AQD();
                    break;
              
                default:
                    break;
            }

            // The fields come from indexes 7 to 11 and 12 to 16, so ItemSubNo needs at least 17
            // characters; e.g. "01500" and "03000" give 1500 and 3000.
            FreshMerchandise18AmtQty.FirstFiveChars  = decimal.Parse(ItemSubNo.Substring(7, 5));
            FreshMerchandise18AmtQty.LastFiveChars = decimal.Parse(ItemSubNo.Substring(12, 5));


            return FreshMerchandise18AmtQty;
        }

        public virtual void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj)
        {
            
        }


        /// <summary>
        /// The VIP step runs first, so PCY compares special prices against an ItemPrice that may
        /// already be lowered. Choosing PCN also sets IsNotToGetPCPrice on the item.
        /// </summary>
        public void ReCalcuAmtQty(FreshMerchandise18 obj)
        {
            CompareWithVipPrice(obj);

            FreshMerchandise18PC FreshMerchandise18PC = FreshMerchandise18PC.Create();

            if (FreshMerchandise18PC is FreshMerchandise18PCN)
            {
                obj.IsNotToGetPCPrice = true;
            }

            FreshMerchandise18PC.ComparePriceAndAssignLowestPriceToItemPrice(obj);

        }
    }
}
