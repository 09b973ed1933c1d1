/*
 * GetPromotionPrice applies member prices only when the merchandise has a VipNo and YhFlag is "1".
 * It fetches the subtype's member price row and the quantity already sold today, and keeps the row
 * only while its buy_qty exceeds that quantity. The n-fold request item leaves the merchandise
 * unchanged.
 */
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single
{
    public class MemberReqItem : BasePromotionReqItem
    {
        public override void GetPromotionPrice(MerchandiseInfo.AbsMerchandise merchandise)
        {
            if (!string.IsNullOrWhiteSpace(merchandise.VipNo))
            {
                if (merchandise.YhFlag == "1")
                {
                    var memberInfo = GetMemberPriceFromDB(merchandise);
                    decimal LimitedNumberOfTimesPerDayCount = GetLimitedNumberOfTimesPerDay(merchandise);
                    // Example: a buy_qty of 5 with 3 sold today keeps the row. With 5 sold today
                    // the row is ignored, and PosTspecPriceNew keeps its prior value rather than
                    // being cleared.
                    if (memberInfo != null && memberInfo.buy_qty > LimitedNumberOfTimesPerDayCount)
                    {
                        merchandise.PosTspecPriceNew = memberInfo;
                    }

                }
            }
        }

        /// <summary>
        /// 查找商品当日已经卖出去的数量
        /// </summary>
        /// <param name="merchandise"></param>
        /// <returns></returns>
        public decimal GetLimitedNumberOfTimesPerDay(MerchandiseInfo.AbsMerchandise merchandise)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            // Note that the sub code comes first here, then the branch, unlike the other price
            // queries.
            return posTSpecPriceNewDataImpl.GetLimitedNumberOfTimesPerDay(merchandise.ItemSubNo1, merchandise.BranchId, merchandise.VipNo);

        }

        protected virtual PosTspecPriceNew1 GetMemberPriceFromDB(MerchandiseInfo.AbsMerchandise merchandise)
        {
            // The base lookup yields null, so a plain MemberReqItem never sets a price.
            return null;
        }
    }

    public class NFoldSpecialPricePromotionItem : BasePromotionReqItem
    {
        /// <summary>
        /// Leaves PosTspecPriceNew untouched.
        /// </summary>
        public override void GetPromotionPrice(MerchandiseInfo.AbsMerchandise merchandise)
        {
        }
    }
}
