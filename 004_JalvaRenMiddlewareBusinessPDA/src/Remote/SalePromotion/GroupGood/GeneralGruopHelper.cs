/*
 * Builds the promotion response for a non-fresh item by turning every PromotionBuyMap tier into
 * one good line. GetGruopedSingleProductResp fills a SingleProductResp with the merchandise fields
 * and zeroed Res values. AddGoodItem then appends one line per tier, priced at converted BuyCount
 * times converted SalePrice, and adds it to the special or non-special subtotal according to
 * PromotionType. The total is recomputed from those lines and stored on the merchandise.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood
{
    public class GeneralGruopHelper : AbsGroupHelper
    {
        /// <summary>
        /// Every tier in this list becomes a line; nothing here removes tiers or changes their
        /// BuyCount.
        /// </summary>
        public List<PromotionBuyMap> PromotionBuyMapList { get; set; }
        public static GeneralGruopHelper Create(List<PromotionBuyMap> PromotionBuyMapList)
        {
            return new GeneralGruopHelper() { PromotionBuyMapList = PromotionBuyMapList };
        }

        public SingleProductResp GetGruopedSingleProductResp(MerchandiseBase obj)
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
                ResItem = "0",
                ResQty = 0,
                ResAmt = 0,
                MinSalePrice = obj.MinSalePrice,
                ItemClsNo = obj.ItemClsNo,
                GoodList = new List<GoodItem>(),
                TotalAmt = 0,
                IsFresh = false
            };
            // SourceAmt is the whole count at source price; for example, Count 4 at SourcePrice
            // 2.50 gives 10.
            result.SourceAmt = obj.Count * result.SourcePrice;
            this.AddGoodItem(result);
            this.CalculateTheTotalAmountOfTheAllListOfItemsInTheResultSet(result);
            obj.PromotionResult = result;
            return result;
        }

        /// <summary>
        /// An empty tier list leaves GoodList empty, so the later sum sets TotalAmt to 0.
        /// </summary>
        public void AddGoodItem(SingleProductResp result)
        {
            foreach (var pb in this.PromotionBuyMapList)
            {
                var item = new GeneralGoodItem()
                {
                    ItemSubNo = result.ItemSubNo,
                    Qty = pb.BuyCount,
                    SourcePrice = result.SourcePrice,
                    SalePrice = pb.SalePrice,
                    SpecFlag = pb.PromotionType,
                    Amt = ((pb.BuyCount.Covert1(3)) * (pb.SalePrice.Covert2())).Covert4()
                };
               
                // A blank or whitespace PromotionType goes to NoSpecialTotalAmt; any other value
                // goes to SpecialTotalAmt.
                if (string.IsNullOrWhiteSpace(pb.PromotionType))
                {
                    result.NoSpecialTotalAmt += item.Amt;
                }
                else
                {
                    result.SpecialTotalAmt += item.Amt;
                }
                result.GoodList.Add(item);
            }
        }
    }
}
