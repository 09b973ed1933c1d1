/*
 * BasePromotionReqItem carries the request fields and a GetPromotionPrice that does nothing.
 * Create maps a promotion type code to the subclass whose GetPromotionPrice looks up that kind of
 * price. The single discount and single special subclasses each store one price row on the
 * merchandise.
 */
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single
{
    public class BasePromotionReqItem
    {
        public string ItemSubNo { get; set; }
        public string BranchNo { get; set; }
        public string VipNo { get; set; }
        public decimal Count { get; set; }
        public virtual void GetPromotionPrice(MerchandiseInfo.AbsMerchandise merchandise)
        {
        }

        /// <summary>
        /// Codes are matched exactly: "AA" is DM, "BB" member discount, "AC" member special, "BA"
        /// single discount and "AB" single special. "Base", null or any other value returns a plain
        /// instance whose lookup does nothing.
        /// </summary>
        public static BasePromotionReqItem Create(string ProtionType)
        {
            // Starts with a plain instance, so unmatched types still return a usable object rather
            // than null.
            BasePromotionReqItem m = new BasePromotionReqItem();
            switch (ProtionType)
            {
                case "AA":
                    m = new DMPromotionReqItem();
                    break;
                case "BB":
                    m = new MemberDiscountReqItem();
                    break;
                case "AC":
                    m = new MemberSpecialReqItem();
                    break;
                case "BA":
                    m = new SingleDiscountReqItem();
                    break;
                case "AB":
                    m = new SingleSpecialPriceReqItem();
                    break;
                case "Base":
                    m = new BasePromotionReqItem();
                    break;
                default:
                    break;
            }
            return m;
        }
    }

    public class SingleDiscountReqItem : BasePromotionReqItem
    {
        public override void GetPromotionPrice(MerchandiseInfo.AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            // The current ItemPrice goes into the query, and the result is assigned even when
            // null.
            merchandise.PosTspecPriceNew = posTSpecPriceNewDataImpl.GetSingleDiscountPrice(merchandise.BranchId, merchandise.ItemSubNo1, merchandise.ItemId, merchandise.ItemPrice);
        }
    }

    public class SingleSpecialPriceReqItem : BasePromotionReqItem
    {
        public override void GetPromotionPrice(MerchandiseInfo.AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            // Assigned even when null, which replaces any row stored earlier.
            merchandise.PosTspecPriceNew = posTSpecPriceNewDataImpl.GetSingleSpecialPrice(merchandise.BranchId, merchandise.ItemSubNo1, merchandise.ItemId);

        }
    }


}
