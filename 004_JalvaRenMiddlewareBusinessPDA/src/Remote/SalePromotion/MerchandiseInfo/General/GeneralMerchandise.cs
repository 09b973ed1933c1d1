/*
 * The default subtype for a code that matches one item not flagged "Z" or "J". It hooks into
 * MerchandiseBase's calculation chain: it resolves the sub code first and, as the last step, hands
 * price comparison to GeneralMerchandiseAmtQty.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.General
{
    public class GeneralMerchandise : MerchandiseBase
    {
        public override void ToComparePriceAndAssignLowestPriceToItemPrice()
        {
            // Runs after the promotion lookup, so the helper sees PosTspecPriceNew and the
            // ItemPrice set from SourcePrice.
            GeneralMerchandiseAmtQty.Create().ComparePriceAndAssignLowestPriceToItemPrice(this);
        }

        public override void GetRealItemSubNo(string ItemSubNo)
        {
            // CalcuMerchandisProps passes the request's ItemSubNo, which replaces the item_no that
            // Create copied in.
            this.ItemSubNo = ItemSubNo;//普通商品对应自己
        }
    }
}
