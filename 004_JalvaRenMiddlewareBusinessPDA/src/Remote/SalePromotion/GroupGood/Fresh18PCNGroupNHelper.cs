/*
 * Builds the promotion response for a fresh item that is selected several times in one combination
 * request. GetGruopedSingleProductResp copies the merchandise fields into a new SingleProductResp.
 * SetResResult then appends one FreshGoodItem for each unit of item.count and adds each line's
 * amount to the special or non-special subtotal. The total is then recomputed from the good list,
 * and the response is stored back on the merchandise as PromotionResult.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood
{
    public class Fresh18PCNGroupNHelper : AbsGroupHelper
    {
        public static Fresh18PCNGroupNHelper Create()
        {
            return new Fresh18PCNGroupNHelper();
        }

        public SingleProductResp GetGruopedSingleProductResp(Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.MerchandiseBase parm, CombinationReq item)
        {
            // parm must be a FreshMerchandise, because the cast gives null for any other
            // MerchandiseBase and the initializer below dereferences it.
            var freshMerchandise = parm as FreshMerchandise;
            SingleProductResp result = new SingleProductResp()
            {
                ItemNo = freshMerchandise.ItemNo,
                ItemSubNo = freshMerchandise.ItemSubNo,
                ItemName = freshMerchandise.ItemName,
                UnitNo = freshMerchandise.UnitNo,
                ItemSize = freshMerchandise.ItemSize,
                SourcePrice = freshMerchandise.SourcePrice,
                SalePrice = freshMerchandise.SpecPrice == 0 ? freshMerchandise.ItemPrice : freshMerchandise.SpecPrice,
                SpecFlag = freshMerchandise.SpecFlag,
                SpecFlagId = freshMerchandise.SpecFlagId,
                DeductRate = freshMerchandise.DeductRate,
                ResItem = freshMerchandise.ItemSubNo,
                ResQty = freshMerchandise.ResQty,
                ResAmt = freshMerchandise.ResAmt,
                MinSalePrice = freshMerchandise.MinSalePrice,
                ItemClsNo = freshMerchandise.ItemClsNo,
                GoodList = new List<GoodItem>(),
                TotalAmt = freshMerchandise.ResAmt,
                IsFresh = true
            };
            // The source amount covers every selected copy; for example, ResQty 0.5 at SourcePrice
            // 20 with count 2 gives 20.
            result.SourceAmt = result.ResQty * result.SourcePrice * item.count;
            this.SetResResult(freshMerchandise, result, item);
            result.TotalAmt = result.ResAmt;
            // TotalAmt ends up as the sum of the good lines; for example, two lines of 7.50 give
            // 15.00.
            this.CalculateTheTotalAmountOfTheAllListOfItemsInTheResultSet(result);
            freshMerchandise.PromotionResult = result;
            return result;
        }

        /// <summary>
        /// Adds item.count identical lines; a count of zero or less adds none, which leaves
        /// GoodList empty and both subtotals unchanged.
        /// </summary>
        public void SetResResult(FreshMerchandise obj, SingleProductResp result, CombinationReq item)
        {
            for (int i = 0; i < item.count; i++)//假设选中两个商品一下代码执行两次
            {
                FreshGoodItem fgi= new FreshGoodItem();
                fgi.ItemSubNo = result.ItemSubNo;
                fgi.SpecFlag = result.SpecFlag;
                fgi.Qty = result.ResQty;
                fgi.SalePrice = result.SalePrice;
                fgi.SourcePrice = result.SourcePrice;
                // Each line's amount is the converted ResQty times the merchandise's converted
                // ResPrice, not the response's SalePrice.
                fgi.Amt = (result.ResQty).Covert1(10) * (obj.ResPrice).Covert1(2);
                result.GoodList.Add(fgi);

                // A blank or whitespace SpecFlag counts toward the non-special subtotal, and any
                // other flag counts as special.
                if (string.IsNullOrWhiteSpace(fgi.SpecFlag))
                {
                    result.NoSpecialTotalAmt += fgi.Amt;
                }
                else
                {
                    result.SpecialTotalAmt += fgi.Amt;
                }
            }
        }
    }
}
