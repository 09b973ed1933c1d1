/*
 * Prices one general-combination request line. GetAllPromotionTypeMap looks the item up once per
 * single-promotion type code and keeps tiers that carry a flag and a nonzero limit. It then adds
 * the regular-price tier and the N-fold special tiers. GetBuyMapList hands these tiers and
 * remaincount to CalResult, which splits the quantity cheapest first.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.NFoldSpecialPrice;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap
{
    public class GeneralCombPromotionBuyMapHelper : AbsPromotionBuyMapHelper
    {
        public static GeneralCombPromotionBuyMapHelper Create()
        {
            return new GeneralCombPromotionBuyMapHelper();
        }

        public List<Model.PDA.SalePromotion.PromotionBuyMap> GetBuyMapList(CombinationReq4 item)
        {
            var result = GetAllPromotionTypeMap(item);
            var list = new List<Model.PDA.SalePromotion.PromotionBuyMap>();
            // CalResult removes tiers from result as it fills them.
            CalResult(list, item.remaincount, result);
            return list;
        }

        public List<Model.PDA.SalePromotion.PromotionTypeMap> GetAllPromotionTypeMap(CombinationReq4 item)
        {
            var result = new List<Model.PDA.SalePromotion.PromotionTypeMap>();
            foreach (var type in base.SinglePromotionTypeList)
            {
                var req = BasePromotionReqItem.Create(type);
                req.BranchNo = item.branchno;
                req.Count = item.remaincount;
                req.ItemSubNo = item.itemsubno;
                req.VipNo = item.vipno;
                var model = (MerchandiseBase)AbsMerchandise.Create(req);
                Model.PDA.SalePromotion.PromotionTypeMap temp = GetPromotionTypeMap(model);
                // A tier with no promotion flag or no units left is dropped, so CalResult never
                // picks a price it cannot sell at.
                if (!string.IsNullOrWhiteSpace(model.SpecFlag) && temp.MaxBuyCount != decimal.Zero)
                {
                    result.Add(temp);
                }
            }
            /*************非促销**************/
            var chreq = BasePromotionReqItem.Create("");
            chreq.BranchNo = item.branchno;
            chreq.Count = item.remaincount;
            chreq.ItemSubNo = item.itemsubno;
            chreq.VipNo = item.vipno;
            var model1 = (MerchandiseBase)AbsMerchandise.Create(chreq);
            // The regular-price tier is capped at remaincount. The N-fold tiers that follow are
            // built from item.count and the regular-price model.
            GetNoPromotionBuyMapItem(item.remaincount, result, model1.ItemPrice);
            /************N件特价*********************/
            AbsNFoldSpecialBuyMapHelper.Create(item).GetNFoldSpecialBuyMapItem(item.count,result,model1);
            return result;
        }
    }
}
