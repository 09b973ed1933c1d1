/*
 * Fresh item for a 13-character code; its price comparison is handed to FreshMerchandise13AmtQty
 * built from ItemSubNo, and Is13A selects the single-line path in FreshGroupHelper.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion;


namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh
{
    public class FreshMerchandise13 : FreshMerchandise
    {
        public bool Is13A { get; set; }

        public override void ComparePriceAndAssignLowestPriceToItemPrice()
        {
            JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice.FreshMerchandise13AmtQty.Create(this.ItemSubNo).ComparePriceAndAssignLowestPriceToItemPrice(this);
        }
    }
}
