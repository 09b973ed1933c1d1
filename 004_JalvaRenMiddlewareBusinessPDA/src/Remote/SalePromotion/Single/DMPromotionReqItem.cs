/*
 * Request items that fetch one promotion price row and store it on the merchandise.
 * DMPromotionReqItem queries type "AA" and always assigns the result. The two member subclasses
 * only provide the lookup that MemberReqItem.GetPromotionPrice uses: a discount price by card type
 * and current price, or a special price by card type.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single
{
    public class DMPromotionReqItem : BasePromotionReqItem
    {
        public override void GetPromotionPrice(AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            // Uses ItemSubNo1, so the price follows the scanned unit code when one exists, not the
            // base item code.
            var result = posTSpecPriceNewDataImpl.GetSpecPrice(merchandise.BranchId, merchandise.ItemSubNo1, merchandise.ItemId, "AA");
            // Assigned even when null, which clears any row set earlier.
            merchandise.PosTspecPriceNew = result;
        }
    }

    public class MemberDiscountReqItem : MemberReqItem
    {
        protected override PosTspecPriceNew1 GetMemberPriceFromDB(AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            // Reached through MerchandiseBase, ItemPrice equals the SourcePrice set during
            // extended info loading.
            return posTSpecPriceNewDataImpl.GetMemberDiscountPrice(merchandise.BranchId, merchandise.ItemSubNo1, merchandise.ItemId, merchandise.VipCardTypeId, merchandise.ItemPrice);

        }
    }

    public class MemberSpecialReqItem : MemberReqItem
    {
        protected override PosTspecPriceNew1 GetMemberPriceFromDB(AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            return posTSpecPriceNewDataImpl.GetMemberSpecPrice(merchandise.BranchId, merchandise.ItemSubNo1, merchandise.ItemId, merchandise.VipCardTypeId);

        }
    }
}
