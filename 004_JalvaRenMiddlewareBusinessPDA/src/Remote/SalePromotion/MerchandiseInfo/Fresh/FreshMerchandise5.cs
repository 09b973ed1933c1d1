/*
 * AbsMerchandise.Create picks this subtype for a single matched item whose sx_flag is "Z" or "J".
 * It keeps the passed code as ItemSubNo and hands the lowest-price comparison to
 * FreshMerchandise5AmtQty.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh
{
    public class FreshMerchandise5 : FreshMerchandise
    {
        public override void ToComparePriceAndAssignLowestPriceToItemPrice()
        {
            // The comparison helper receives this object and works on its price fields.
            FreshMerchandise5AmtQty.Create().ComparePriceAndAssignLowestPriceToItemPrice(this);
        }

        public override void GetRealItemSubNo(string ItemSubNo)
        {
            // Stores the passed code unchanged, replacing the item_no copied in by Create.
            this.ItemSubNo = ItemSubNo;
        }
    }
}
