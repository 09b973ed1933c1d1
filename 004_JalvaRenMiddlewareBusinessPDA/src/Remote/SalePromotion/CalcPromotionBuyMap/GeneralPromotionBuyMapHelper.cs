/*
 * Builds buy combinations for a single CombinationReq. It probes each single promotion type with
 * the request's branch, count, barcode and VIP number, and keeps types with a SpecFlag and a
 * non-zero MaxBuyCount. It then adds the no-promotion entry and the N-fold special price entry,
 * and passes the list to CalResult with item.count.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.NFoldSpecialPrice;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap
{
    public class GeneralPromotionBuyMapHelper : AbsPromotionBuyMapHelper
    {
        public static GeneralPromotionBuyMapHelper Create()
        {
            return new GeneralPromotionBuyMapHelper();
        }

        /// <summary>
        /// 取得购买组合详细
        /// </summary>
        public List<PromotionBuyMap> GetBuyMapList(CombinationReq item)
        {
            //计算所有可用的促销活动列表
            List<PromotionTypeMap> promotionTypeMapList = GetAllPromotionTypeMap(item);
            List<PromotionBuyMap> list = new List<PromotionBuyMap>();
            //移出以下方法，统一构建
            CalResult(list, item.count, promotionTypeMapList);

            return list;
        }

        /// <summary>
        /// 取得所有促销行商品信息
        /// </summary>
        /// <returns>所有促销行商品对象</returns>
        public List<PromotionTypeMap> GetAllPromotionTypeMap(CombinationReq item)
        {
            List<PromotionTypeMap> promotionTypeMapList = new List<PromotionTypeMap>();
            foreach (var sType in SinglePromotionTypeList)
            {
                var _item = BasePromotionReqItem.Create(sType);
                _item.BranchNo = item.branchno;
                // Unlike the fresh helper, the quantity is taken directly from item.count, so a
                // single request is never summed across entries.
                _item.Count = item.count;
                _item.ItemSubNo = item.itemsubno;
                _item.VipNo = item.vipno;

                var merch = AbsMerchandise.Create(_item) as MerchandiseBase;
                var PromotionTypeMapItem = GetPromotionTypeMap(merch);
                
                // Types whose merchandise has a blank SpecFlag, or whose MaxBuyCount is zero, are
                // left out of the list.
                if (!string.IsNullOrWhiteSpace(merch.SpecFlag)&&PromotionTypeMapItem.MaxBuyCount != 0)
                {
                    promotionTypeMapList.Add(PromotionTypeMapItem);
                }
            }
            // An empty tag yields the merchandise without a promotion. Its price and the
            // merchandise object itself feed both later steps.
            var noTagItem = BasePromotionReqItem.Create("");
            noTagItem.BranchNo = item.branchno;
            noTagItem.Count = item.count;
            noTagItem.ItemSubNo = item.itemsubno;
            noTagItem.VipNo = item.vipno;
            var _noMerch = AbsMerchandise.Create(noTagItem) as MerchandiseBase;
            // Runs on the list after the single-promotion filtering. The N-fold helper below then
            // gets that same list, the same count and the untagged merchandise, so both additions
            // end up in the list CalResult receives.
            GetNoPromotionBuyMapItem(item.count, promotionTypeMapList, _noMerch.ItemPrice);

            //加上N元特价
            AbsNFoldSpecialBuyMapHelper.Create(item).GetNFoldSpecialBuyMapItem(item.count, promotionTypeMapList, _noMerch);

            // The returned list also holds whatever the no-promotion and N-fold special helpers
            // added, not only the filtered single promotions.
            return promotionTypeMapList;
        }
    }
}
