/*
 * Turns one merchandise item into a price tier (PromotionTypeMap) holding its sale price,
 * promotion flag and the most units sellable at that price. It then spreads a requested quantity
 * over such tiers, cheapest first, into PromotionBuyMap entries. The unit limit is the smaller of
 * the per-purchase limit and what remains of the total limit after the purchase history read from
 * the data layer. CalResult removes the tiers it fully uses from the list it is given, so the
 * caller's list is consumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Data.PDA.SalePromotion;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap
{
    public class AbsPromotionBuyMapHelper
    {
        /// <summary>
        /// Type codes that GeneralCombPromotionBuyMapHelper walks, building one merchandise lookup
        /// per code.
        /// </summary>
        public List<string> SinglePromotionTypeList { set; get; } = new List<string>() { "AA", "BA", "AB", "BB", "AC" };

        /// <summary>
        /// 从数据库获取促销项目数量
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public decimal GetTheNumberOfItemsInThePromotionFromTheDatabase(MerchandiseBase obj)
        {
            // Holds every limit that applies, and the smallest wins: onebuy_qty 5 and total_buyqty
            // 20 with 18 already bought give {5, 2}, so the result is 2.
            List<decimal> list = new List<decimal>();
            if (obj.PosTspecPriceNew != null)
            {
                GetOneBuyQty(obj, list);
                GetTotalBuyLimitCount(obj, list);
                // A promotion with neither a per-purchase nor a total limit covers any count; zero
                // stays for a used-up total limit.
                if (list.Count <= 0)
                {
                    return decimal.MaxValue;
                }
            }
            // The list can only be empty here when PosTspecPriceNew is null, so an item with no
            // promotion record allows zero units.
            if (list.Count <= 0)
            {
                return decimal.Zero;
            }
            return list.Min();
        }

        private static void GetOneBuyQty(MerchandiseBase obj, List<decimal> list)
        {
            if (obj.PosTspecPriceNew.onebuy_qty > decimal.Zero)
            {
                list.Add(obj.PosTspecPriceNew.onebuy_qty);
            }
        }

        private void GetTotalBuyLimitCount(MerchandiseBase obj, List<decimal> list)
        {
            if (obj.PosTspecPriceNew.total_buyqty > decimal.Zero)
            {
                var hisCount = PosTSpecPriceNew.Instance.GetWholesalePurchase(obj.Input, obj.BranchId, obj.PosTspecPriceNew.flow_id);
                var surplusCount = obj.PosTspecPriceNew.total_buyqty - hisCount;
                // A purchase history above the total limit would give a negative count. Clamped to
                // zero, it wins the Min and the tier is later dropped.
                if (surplusCount < decimal.Zero)
                {
                    surplusCount = decimal.Zero;
                }
                list.Add(surplusCount);
            }
        }

        /// <summary>
        /// Greedy fill: takes the cheapest tier, uses up to its MaxBuyCount, then recurses on the
        /// rest. Tiers at 8 (max 3) and 10 (max 100) with 5 requested give 3 at 8, then 2 at 10.
        /// </summary>
        public void CalResult(List<PromotionBuyMap> result, decimal realTotalCount, List<PromotionTypeMap> list)
        {
            if (realTotalCount == decimal.Zero)
                return;
            // On equal prices, the first tier in list order is chosen.
            var min = list.First(r => r.SalePrice == list.Min(s => s.SalePrice));
            if (realTotalCount > min.MaxBuyCount)
            {
                result.Add(new PromotionBuyMap
                {
                    BuyCount = min.MaxBuyCount,
                    PromotionType = min.PromotionType,
                    SalePrice = min.SalePrice,
                    ____13AAmt = min.____13AAmt,
                    ____13AItemPrice = min.____13AItemPrice
                });
                realTotalCount -= min.MaxBuyCount;
                list.Remove(min);
                CalResult(result, realTotalCount, list);
            }
            else
            {
                result.Add(new PromotionBuyMap
                {
                    BuyCount = realTotalCount,
                    PromotionType = min.PromotionType,
                    SalePrice = min.SalePrice,
                    ____13AAmt = min.____13AAmt,
                    ____13AItemPrice = min.____13AItemPrice
                });
            }
        }

        public PromotionTypeMap GetPromotionTypeMap(MerchandiseBase MerchandiseObj)
        {
            PromotionTypeMap item = null;
            if (MerchandiseObj != null)
            {
                var Count = GetTheNumberOfItemsInThePromotionFromTheDatabase(MerchandiseObj);
                // A zero SpecPrice means there is no special price, so the regular ItemPrice is
                // used.
                var salePrice = MerchandiseObj.SpecPrice == decimal.Zero ? MerchandiseObj.ItemPrice : MerchandiseObj.SpecPrice;
                item = new PromotionTypeMap
                {
                    MaxBuyCount = Count,
                    PromotionType = MerchandiseObj.SpecFlag,
                    SalePrice =salePrice
                };
                // The 13A amount and price are only set for FreshMerchandise13 items with Is13A;
                // CalResult copies them through unchanged.
                if ((MerchandiseObj as MerchandiseInfo.Fresh.FreshMerchandise13) != null) 
                {
                    var temp = MerchandiseObj as MerchandiseInfo.Fresh.FreshMerchandise13;
                    if (temp.Is13A)
                    {
                        item.____13AAmt = temp.ResAmt;
                        item.____13AItemPrice = temp.ItemPrice;
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// 获取非促销的项目
        /// </summary>
        /// <param name="count"></param>
        /// <param name="result"></param>
        /// <param name="salePrice"></param>
        public void GetNoPromotionBuyMapItem(decimal count, List<PromotionTypeMap> result, decimal salePrice)
        {
            // Adds a tier with an empty promotion type whose limit is the caller's count, so it
            // can take whatever the cheaper tiers leave.
            result.Add(new PromotionTypeMap
            {
                MaxBuyCount = count,
                PromotionType = "",
                SalePrice = salePrice
            });
        }
    }
}
