/*
 * Splits a fresh item's selected quantity across an ordered list of promotion price tiers and
 * records the result as a SingleProductResp. GetGruopedSingleProductResp copies the merchandise
 * into the response and makes a new list holding the same PromotionBuyMap objects. For a 13A item
 * with exactly one source and one tier it takes the single-line AddGoodItem2; otherwise it takes
 * the recursive AddGoodItem, which pairs the first source with the first tier until one list runs
 * out. Both paths change the passed source list and the BuyCount of the shared tier objects. The
 * total is then recomputed from the good list and stored on the merchandise.
 */
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood
{
    public class FreshGroupHelper : AbsGroupHelper
    {
        /// <summary>
        /// Tiers in order of use; each call copies the list, but the PromotionBuyMap objects inside
        /// are shared, so BuyCount changes stay on them.
        /// </summary>
        public List<PromotionBuyMap> PromotionBuyMapList { get; set; }
        public static FreshGroupHelper Create(List<PromotionBuyMap> PromotionBuyMapList)
        {
            return new FreshGroupHelper() { PromotionBuyMapList = PromotionBuyMapList };
        }

        public SingleProductResp GetGruopedSingleProductResp(FreshMerchandise obj, List<CombinationFreshReq> sourceList)
        {
            SingleProductResp result = new SingleProductResp()
            {
                ItemNo = obj.ItemNo,
                ItemSubNo = obj.Input,
                ItemName = obj.ItemName,
                UnitNo = obj.UnitNo,
                ItemSize = obj.ItemSize,
                SourcePrice = obj.SourcePrice,
                SalePrice = obj.SpecPrice == 0 ? obj.ItemPrice : obj.SpecPrice,
                SpecFlag = obj.SpecFlag,
                SpecFlagId = obj.SpecFlagId,
                DeductRate = obj.DeductRate,
                ResItem = obj.ItemSubNo,
                ResQty = obj.ResQty,
                ResAmt = obj.ResAmt,
                MinSalePrice = obj.MinSalePrice,
                ItemClsNo = obj.ItemClsNo,
                GoodList = new List<GoodItem>(),
                TotalAmt = obj.ResAmt,
                IsFresh = true
            };
            // SourceAmt uses the merchandise Count; for example, Count 3 at SourcePrice 12 gives
            // 36.
            result.SourceAmt =  obj.Count * result.SourcePrice;
            // A separate list, so RemoveAt in AddGoodItem drops tiers without shrinking
            // PromotionBuyMapList itself.
            List<Model.PDA.SalePromotion.PromotionBuyMap> pb = new List<Model.PDA.SalePromotion.PromotionBuyMap>();
            foreach (var map in this.PromotionBuyMapList)
            {
                pb.Add(map);
            }
            if (obj is FreshMerchandise13)
            {
                var EmpFormat = (FreshMerchandise13)obj;
                // The 13A shortcut needs exactly one source line and one tier; in any other case a
                // 13A item falls through to the general split.
                if (EmpFormat.Is13A && sourceList != null && sourceList.Count == 1 && pb.Count == 1)
                {
                    this.AddGoodItem2(result, sourceList, pb, EmpFormat.ResAmt, EmpFormat.ItemPrice);
                    this.CalculateTheTotalAmountOfTheAllListOfItemsInTheResultSet(result);
                    obj.PromotionResult = result;
                    return result;
                }
            }
            
            this.AddGoodItem(result, sourceList, pb);
            this.CalculateTheTotalAmountOfTheAllListOfItemsInTheResultSet(result);
            obj.PromotionResult = result;
            return result;
        }

        /// <summary>
        /// Builds the single line for a 13A item: the whole realcount at the tier's SalePrice,
        /// unless the tier price equals the item price, in which case the precomputed 13A amount
        /// replaces the product.
        /// </summary>
        public void AddGoodItem2(SingleProductResp result, List<CombinationFreshReq> sourceList, List<PromotionBuyMap> promoList, decimal _13AAmt, decimal _13AItemPrice)
        {
            var pb = promoList.FirstOrDefault();
            var source = sourceList.FirstOrDefault();
            if (pb != null && source != null)
            {
                var item = new GeneralGoodItem()
                {
                    ItemSubNo = source.itemsubno,
                    Qty = source.realcount.Covert1(3),
                    SourcePrice = result.SourcePrice,
                    SalePrice = pb.SalePrice,
                    SpecFlag = pb.PromotionType,
                    Amt = ((source.realcount * pb.SalePrice).Covert4())
                };
                // For example, ItemPrice 9.90 with a tier SalePrice of 9.90 keeps the 13A amount,
                // while a tier at 8.00 keeps realcount times 8.00.
                if (_13AItemPrice == pb.SalePrice)
                {
                    item.Amt = _13AAmt;
                }
                if (string.IsNullOrWhiteSpace(pb.PromotionType))
                {
                    result.NoSpecialTotalAmt += item.Amt;
                }
                else
                {
                    result.SpecialTotalAmt += item.Amt;
                }
                result.GoodList.Add(item);
                // Consumes the only source and reduces the shared tier's BuyCount by the quantity
                // taken.
                sourceList.RemoveAt(0);
                pb.BuyCount -= source.realcount;
            }
        }
        /// <summary>
        /// Recursive split: the first source is matched with the first tier. If the source covers
        /// the tier, the tier is filled and removed and the source keeps the remainder; otherwise
        /// the whole source is sold at that tier's price and the tier's BuyCount shrinks. For
        /// example, a source of 5 against tiers of 2 and 10 gives a line of 2 at the first price
        /// and a line of 3 at the second, leaving the second tier with 7.
        /// </summary>
        public void AddGoodItem(SingleProductResp result, List<CombinationFreshReq> sourceList, List<PromotionBuyMap> promoList)
        {
            var pb = promoList.FirstOrDefault();
            var source = sourceList.FirstOrDefault();
            if (pb != null && source != null)
            {
                // Equal amounts take this branch, which leaves the source in the list with
                // realcount zero.
                if (source.realcount >= pb.BuyCount)
                {
                    var item = new GeneralGoodItem()
                    {
                        ItemSubNo = source.itemsubno,
                        Qty = pb.BuyCount,
                        SourcePrice = result.SourcePrice,
                        SalePrice = pb.SalePrice,
                        SpecFlag = pb.PromotionType,
                        Amt = ((pb.BuyCount * pb.SalePrice).Covert4())
                    };
                    if (string.IsNullOrWhiteSpace(pb.PromotionType))
                    {
                        result.NoSpecialTotalAmt += item.Amt; 
                    }
                    else
                    {
                        result.SpecialTotalAmt += item.Amt; 
                    }
                    result.GoodList.Add(item);
                    source.realcount -= pb.BuyCount;
                    promoList.RemoveAt(0);
                }
                else
                {
                    var item = new GeneralGoodItem()
                    {
                        ItemSubNo = source.itemsubno,
                        Qty = source.realcount.Covert1(3),
                        SourcePrice = result.SourcePrice,
                        SalePrice = pb.SalePrice,
                        SpecFlag = pb.PromotionType,
                        Amt = ((source.realcount * pb.SalePrice).Covert4())
                    };
                    if (string.IsNullOrWhiteSpace(pb.PromotionType))
                    {
                        result.NoSpecialTotalAmt += item.Amt; 
                    }
                    else
                    {
                        result.SpecialTotalAmt += item.Amt;
                    }
                    result.GoodList.Add(item);
                    sourceList.RemoveAt(0);
                    pb.BuyCount -= source.realcount;
                }
                // Each call removes either one tier or one source, so the recursion ends within
                // their combined count, as soon as either list is empty.
                this.AddGoodItem(result, sourceList, promoList);
            }
        }
    }
}
