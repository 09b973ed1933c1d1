/*
 * Fresh item for any code whose length is not 13; its price comparison is handed to
 * FreshMerchandise18AmtQty built from ItemSubNo.
 */
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh
{
    public class FreshMerchandise18 : FreshMerchandise
    {
        public bool IsNotToGetPCPrice { get; set; }

        /// <summary>
        /// When the setting pos_18sxprc_nochg is "1", the promotion lookup is skipped and the
        /// item's existing promotion fields stay as they are; any other value runs the base lookup.
        /// </summary>
        public override void GetPromotionInfo(BasePromotionReqItem req)
        {
            string systSystem = new JalvaRen.Middleware.Data.PDA.SystSystem().GetSystSystem("pos_18sxprc_nochg");
            if (systSystem == "1")
            {
                return;
            }

            base.GetPromotionInfo(req);
        }

        public override void ComparePriceAndAssignLowestPriceToItemPrice()
        {
            Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice.FreshMerchandise18AmtQty.Create(this.ItemSubNo).ComparePriceAndAssignLowestPriceToItemPrice(this);
        }
    }
}
