/*
 * Abstract strategy that finishes 18-character fresh pricing. Create returns PCN when the
 * pos_18sxprc_nochg setting equals "1", and PCY for any other value, null included.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Data.PDA;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice
{
    public abstract class FreshMerchandise18PC
    {
        public abstract void ComparePriceAndAssignLowestPriceToItemPrice(FreshMerchandise18 obj);

        public static FreshMerchandise18PC Create()
        {
            SystSystem systSystem = new SystSystem();

            string pos_18sxprc_nochg = systSystem.GetSystSystem("pos_18sxprc_nochg");

            if (pos_18sxprc_nochg == "1")
            {
                return new FreshMerchandise18PCN();
            }
            else
            {
                return new FreshMerchandise18PCY();
            }
        }
    }
}
