/*
 * Works out which promotions apply to a set of fresh-item entries and turns them into buy
 * combinations. GetBuyMapList first calls GetAllPromotionTypeMap, which turns the entries into one
 * merchandise probe for each single promotion type. It keeps only the usable promotions, then lets
 * GetNoPromotionBuyMapItem add to the list using the untagged item price. CalResult from
 * AbsPromotionBuyMapHelper then fills the result list from those maps and the total real count.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap
{
   public class FreshPromotionBuyMapHelper : AbsPromotionBuyMapHelper
   {
       public static FreshPromotionBuyMapHelper Create()
       {
           return new FreshPromotionBuyMapHelper();
       }

       /// <summary>
       /// 取得购买组合详细
       /// </summary>
       public List<PromotionBuyMap> GetBuyMapList(List<CombinationFreshReq> item)
       {
           //计算所有可用的促销活动列表
           List<PromotionTypeMap> promotionTypeMapList = GetAllPromotionTypeMap(item);
           // The entries are summed into one quantity, for example realcount 1.5 and 2.0 give 3.5,
           // so CalResult works on the whole amount and not on each entry.
           decimal totalCount = item.Sum(r => r.realcount);
           List<PromotionBuyMap> list = new List<PromotionBuyMap>();
           //移出以下方法，统一构建
           CalResult(list, totalCount, promotionTypeMapList);
           return list;
       }

       /// <summary>
       /// 计算所有可用的促销活动列表
       /// </summary>
       public List<PromotionTypeMap> GetAllPromotionTypeMap(List<CombinationFreshReq> item)
       {
           List<PromotionTypeMap> promotionTypeMapList = new List<PromotionTypeMap>();
           foreach (var sType in SinglePromotionTypeList)
           {
               var _item = BasePromotionReqItem.Create(sType);
               // Branch, VIP number and barcode all come from the first entry, which is read as a
               // CombinationReq. The list must therefore hold at least one entry.
               _item.BranchNo = ((CombinationReq)item.FirstOrDefault()).branchno;
               // Every promotion type is probed with the same summed quantity, so 1.5 plus 2.0 is
               // priced as one purchase of 3.5.
               _item.Count = item.Sum(r => r.realcount);
               _item.ItemSubNo = item.FirstOrDefault().realItemsubno; //找交货条码
               _item.VipNo = ((CombinationReq)item.FirstOrDefault()).vipno;

               var merch = AbsMerchandise.Create(_item) as FreshMerchandise;
               var PromotionTypeMapItem = GetPromotionTypeMap(merch);

               // A promotion type is kept only when the merchandise has a non-blank SpecFlag and
               // its map allows a non-zero MaxBuyCount. Other types are dropped before CalResult
               // sees them.
               if (!string.IsNullOrWhiteSpace(merch.SpecFlag) && PromotionTypeMapItem.MaxBuyCount != 0)
               {
                   promotionTypeMapList.Add(PromotionTypeMapItem);
               }
           }

           var count = item.Sum(r => r.realcount);
           // An empty promotion tag builds the plain merchandise, whose ItemPrice is passed to
           // GetNoPromotionBuyMapItem.
           var noTagItem = BasePromotionReqItem.Create("");
           noTagItem.BranchNo = ((CombinationReq)item.FirstOrDefault()).branchno;
           noTagItem.Count = item.Sum(r => r.realcount); 
           noTagItem.ItemSubNo = item.FirstOrDefault().realItemsubno;                                               
           noTagItem.VipNo = ((CombinationReq)item.FirstOrDefault()).vipno;
           var _noMerch = AbsMerchandise.Create(noTagItem) as FreshMerchandise;

           // Receives the filtered promotion list and the summed count, so anything it adds
           // reflects the whole quantity.
           GetNoPromotionBuyMapItem(count, promotionTypeMapList, _noMerch.ItemPrice);


           return promotionTypeMapList;
       }
   }
}
