/*
 * Sorts combination-promotion request lines by kind of item. Fresh items become
 * CombinationFreshReq entries grouped by the item code their model resolved from. Non-fresh lines
 * are merged by item code with their counts summed. Fresh 18-type items flagged IsNotToGetPCPrice
 * are merged the same way and kept apart from the fresh groups. Each line is checked with
 * IsFreshMerchandise, and merging adds counts onto the entry already kept for that code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo; 
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ClassifyReqGoods
{
    /// <summary>
    /// 组合促销辅助
    /// </summary>
    public class CombinationReqHelper
    {
        public static CombinationReqHelper Create()
        {
            return new CombinationReqHelper();
        }

        /// <summary>
        /// Builds one entry per fresh line, then groups the entries by realItemsubno, so every line
        /// sharing a key lands in that key's list.
        /// </summary>
        public Dictionary<string, List<CombinationFreshReq>> GetFreshReqList(List<CombinationReq> reqSource)
        {
            var combF = new List<CombinationFreshReq>();
            foreach (var item in reqSource)
            {
                var isF = FreshMerchandise.Create().IsFreshMerchandise(item.itemsubno,item.branchno);
                if (isF == false)
                    continue;
                var model = (FreshMerchandise)AbsMerchandise.Create(new BasePromotionReqItem
                {
                    ItemSubNo = item.itemsubno,
                    BranchNo = item.branchno,
                    VipNo = item.vipno
                });
                // Skipped here because GetFresh18PCNReqList handles these lines.
                if ((model as FreshMerchandise18)!=null && (model as FreshMerchandise18).IsNotToGetPCPrice == true)
                    continue;
                // FreshMerchandise5 keeps the requested count as realcount; other fresh types use
                // the quantity the model resolved (ResQty).
                if ((model as FreshMerchandise5)!=null)
                {
                    combF.Add(new CombinationFreshReq
                    {
                        branchno = model.BranchNo,
                        count = model.Count,
                        isfresh = true,
                        itemsubno = model.ItemSubNo,
                        realcount = item.count,
                        realItemsubno = model.Input,
                        vipno = model.VipNo,
                        innerprice=model.ResPrice
                    });
                }
                else
                {
                    combF.Add(new CombinationFreshReq
                    {
                        branchno = model.BranchNo,
                        count = model.Count,
                        isfresh = true,
                        itemsubno = model.ItemSubNo,
                        realcount = model.ResQty,
                        realItemsubno = model.Input,
                        vipno = model.VipNo,
                        innerprice=model.ResPrice
                    });
                }
            }
            var dic = new Dictionary<string, List<CombinationFreshReq>>();
            foreach (var item in combF)
            {
                // Only the first entry of each key runs the Where; later entries with that key are
                // already in its list. Example: inputs resolving to X, Y, X give key X with two
                // entries and key Y with one.
                var ret = dic.Keys.Contains(item.realItemsubno);
                if (ret == false) //判断主商品
                {
                    dic.Add(item.realItemsubno, combF.Where(r => r.realItemsubno == item.realItemsubno).ToList());
                }
            }
            return dic;
        }

        /// <summary>
        /// 获取一般组合促销
        /// </summary>
        public List<CombinationReq> GetGeneratalReqList(List<CombinationReq> reqSource)
        {
            // Merges non-fresh lines by itemsubno: (A,2), (B,1), (A,3) give (A,5), (B,1), where
            // the A entry is the first A line kept.
            var combG = new List<CombinationReq>();
            foreach (var item in reqSource)
            {
                var isF = FreshMerchandise.Create().IsFreshMerchandise(item.itemsubno,item.branchno);
                if (isF == true)
                    continue;
                // With an empty list both branches add the line; the check only avoids the lookup.
                if (combG.Count()>0)
                {
                    var frist = combG.Exists(r => r.itemsubno == item.itemsubno);
                    if (frist == true)
                    {
                        var res = combG.Where(r => r.itemsubno == item.itemsubno).FirstOrDefault();
                        res.count += item.count;
                    }
                    else
                    {
                        combG.Add(item); //没有相同的添加
                    }
                }
                else
                {
                    combG.Add(item);
                }
            }
            return combG;
        }

        /// <summary>
        /// Same merge as GetGeneratalReqList, for CombinationReq4 lines; the summed count ends up
        /// on the first kept line of each code.
        /// </summary>
        public List<CombinationReq4> GetGeneratal2ReqList(List<CombinationReq4> reqSource)
        {
            var combG = new List<CombinationReq4>();
            foreach (var item in reqSource)
            {
                var isF = FreshMerchandise.Create().IsFreshMerchandise(item.itemsubno,item.branchno);
                if (isF == true)
                    continue;
                if (combG.Count() > 0)
                {
                    var frist = combG.Exists(r => r.itemsubno == item.itemsubno);
                    if (frist == true)
                    {
                        var res = combG.Where(r => r.itemsubno == item.itemsubno).FirstOrDefault();
                        res.count += item.count;
                    }
                    else
                    {
                        combG.Add(item); //没有相同的添加
                    }
                }
                else
                {
                    combG.Add(item);
                }
            }
            return combG;
        }

        /// <summary>
        /// 查询18单品PC类型的售卖价
        /// </summary>
        /// <param name="reqSource"></param>
        /// <returns></returns>
        public List<CombinationReq> GetFresh18PCNReqList(List<CombinationReq> reqSource)
        {
            // Collects the fresh lines that GetFreshReqList skips, which are FreshMerchandise18
            // models with IsNotToGetPCPrice, merged by itemsubno.
            var combG = new List<CombinationReq>();
            foreach (var item in reqSource)
            {
                var isF = FreshMerchandise.Create().IsFreshMerchandise(item.itemsubno, item.branchno);
                if (isF == true)
                {
                    var model = AbsMerchandise.Create(new BasePromotionReqItem
                    {
                        BranchNo =item.branchno,
                        ItemSubNo = item.itemsubno,
                        VipNo = item.vipno
                    }) as FreshMerchandise;
                    // The as-cast yields null for other fresh types, so only 18-type models go on.
                    if (model == null || (model as FreshMerchandise18) == null) continue;
                    if ((model as FreshMerchandise18).IsNotToGetPCPrice == true)
                    {
                        if (combG.Count() > 0)
                        {
                            var frist = combG.Exists(r => r.itemsubno == item.itemsubno);
                            if (frist == true)
                            {
                                var res = combG.Where(r => r.itemsubno == item.itemsubno).FirstOrDefault();
                                // Same summing as the general lists: repeats of an item code add
                                // to the first kept line.
                                res.count += item.count;
                            }
                            else
                            {
                                combG.Add(item); //没有相同的添加
                            }
                        }
                        else
                        {
                            combG.Add(item);
                        }
                    }
                }
            }
            return combG;
        }
    }
}
