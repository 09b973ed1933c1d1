/*
 * Works out how many whole purchase groups of an item qualify for the "AF" n-fold special price
 * and appends one PromotionTypeMap to a caller-supplied list. Create chooses the counting helper
 * from the request type. GetNFoldSpecialBuyMapItem reads the promotion row for the merchandise's
 * branch, sub code and id, and adds an entry only when that row exists and the count is non-zero.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.NFoldSpecialPrice
{
    public class NFoldSpecialBuyMapGenaralHelper : AbsNFoldSpecialBuyMapHelper
    {
        public override int GetCount(decimal sourceCount, PosTspecPriceNew1 obj1)
        {
            // Counts whole buy_qty groups, scaled by 1000 so fractional quantities divide as
            // integers. Example: source 5.5 with buy_qty 2 gives 5500 / 2000 = 2.
            return (int)(sourceCount * (decimal)1000) / (int)(obj1.buy_qty * (decimal)1000);
        }
    }

    public class NFoldSpecialBuyMapGeneralCombHelper : AbsNFoldSpecialBuyMapHelper
    {
        /// <summary>
        /// The already-counted quantity from CombinationReq4. Only groups completed by the quantity
        /// above it are counted.
        /// </summary>
        public int RemainCount { get; set; }
        public override int GetCount(decimal sourceCount, PosTspecPriceNew1 obj1)
        {
            int c2 = (int)(sourceCount * (decimal)1000) / (int)(obj1.buy_qty * (decimal)1000);

            // Scaled by 1000 like c2, so fractional quantities divide as integers. Example:
            // source 7, remain 3, buy_qty 2 gives c2 3, c1 2, result 1.
            int c1 = (int)((sourceCount - RemainCount) * (decimal)1000) / (int)(obj1.buy_qty * (decimal)1000);
            return c2 - c1;
        }
    }

    public class AbsNFoldSpecialBuyMapHelper
    {
        public static AbsNFoldSpecialBuyMapHelper Create(CombinationReq req)
        {
            if (req is CombinationReq4)
            {
                var req3 = req as CombinationReq4;
                // The (int) cast truncates a fractional remaincount, so 2.6 becomes 2.
                return new NFoldSpecialBuyMapGeneralCombHelper { RemainCount = (int)req3.remaincount };
            }
            else if (req != null)
            {
                return new NFoldSpecialBuyMapGenaralHelper();
            }

            throw new Exception("error");
        }

        public void GetNFoldSpecialBuyMapItem(decimal sourceCount, List<PromotionTypeMap> result, MerchandiseInfo.MerchandiseBase obj)
        {
            PosTSpecPriceNew posTSpecPriceNewDataImpl = new PosTSpecPriceNew();
            var posTspecPriceNew1 = posTSpecPriceNewDataImpl.GetDecuplePromotion(obj.BranchId, obj.ItemSubNo, obj.ItemId);
            // Without a matching row nothing is added to the list.
            if (posTspecPriceNew1 != null)
            {
                // MaxBuyCount holds the number of groups, not the number of units: source 6 with
                // buy_qty 2 gives 3.
                decimal count = GetCount(sourceCount, posTspecPriceNew1);
                if (count != 0)
                {
                    decimal PromotionPrice = posTspecPriceNew1.new_saleprice;

                    result.Add(new PromotionTypeMap
                    {
                        MaxBuyCount = count,
                        PromotionType = "AF",
                        SalePrice = PromotionPrice
                    });
                }
            }
        }

       
        /// <summary>
        /// The base returns 0, so an instance of this class itself never adds an entry.
        /// </summary>
        public virtual int GetCount(decimal sourceCount, PosTspecPriceNew1 obj1)
        {
            return 0;
        }
    }
}
