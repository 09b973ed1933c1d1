/*
 * Prices a fresh item from a 13-character code. Create reads the pos_plu_freshno13 setting and
 * builds variant A when it equals "A", or variant B for any other value. It then stores the five
 * characters from index 7 of ItemSubNo as FirstFiveChars. Both variants override
 * ComparePriceAndAssignLowestPriceToItemPrice and finish with CompareWithPosTspecPriceNewPrice,
 * which puts the lower of ItemPrice and a qualifying special price into SpecPrice and ResPrice.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public class FreshMerchandise13AmtQty: MerchandiseAmtQty
    {
        public decimal FirstFiveChars { get; set; }

        public virtual void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise13 obj)
        {

        }

        public static FreshMerchandise13AmtQty Create( string ItemSubNo)
        {
            FreshMerchandise13AmtQty FreshMerchandise13AmtQty = null;
            SystSystem systSystem = new SystSystem();
            string pos_plu_freshno13 = systSystem.GetSystSystem("pos_plu_freshno13");
            if (pos_plu_freshno13 == "A")
            {
                FreshMerchandise13AmtQty = new FreshMerchandise13AmtQtyA();
            }
            else
            {
                FreshMerchandise13AmtQty = new FreshMerchandise13AmtQtyB();

            }

             // ItemSubNo needs at least 12 characters, with digits from index 7, or Substring or
             // decimal.Parse throws; e.g. "01250" at that offset gives 1250.
             FreshMerchandise13AmtQty.FirstFiveChars = decimal.Parse(ItemSubNo.Substring(7, 5));
            return FreshMerchandise13AmtQty;
        }


        public void CompareWithPosTspecPriceNewPrice(FreshMerchandise13 obj)
        {
            decimal localMinimumPrice =obj.ItemPrice;

            // The special price wins only if it passes VilidateExt, is positive and is strictly
            // below ItemPrice; e.g. 8 against 10 wins, while 0 or 10 keeps 10.
            if (obj.PosTspecPriceNew != null && VilidateExt(obj.PosTspecPriceNew.spec_flag) && obj.PosTspecPriceNew.new_saleprice > 0 && obj.PosTspecPriceNew.new_saleprice < localMinimumPrice)
            {
                GetSpecialPriceDetailInfoFromDatebase(obj);

                localMinimumPrice = obj.SpecPrice;
            }

            obj.SpecPrice = localMinimumPrice;
            obj.ResPrice  = obj.SpecPrice;
        }

        public virtual bool VilidateExt(string spec_flag)
        {
            return true;
        }
    }
}
