/*
 * Holds a fresh item identified by a 13- or 18-character code, together with the factors used to
 * scale its amount and quantity. Create(string) picks FreshMerchandise13 or FreshMerchandise18 by
 * code length. GetRealItemSubNo resolves a code that starts with the configured fresh prefix to a
 * catalogue item, and GetMerchandisExtendedInfo loads the base data before checking the fresh
 * flags and reading the precision settings. ToComparePriceAndAssignLowestPriceToItemPrice runs the
 * subtype's comparison and then sets ResItem, and GetNoMemberSpecialPrice gathers up to three
 * special-price records. The two Is checks classify a code by building a merchandise from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Data.PDA.Ext;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.ComparePriceAndAssignLowestPriceToItemPrice;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;


namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh
{
    public class FreshMerchandise : MerchandiseBase
    {
        

        public static FreshMerchandise Create()
        {
            return new FreshMerchandise();
        }

        //
        // 摘要:
        //     P01:标价金额(略过)
        public decimal PluFreshAmt
        {
            get;
            set;
        }

        //
        // 摘要:
        //     P02:标价数量(略过)
        public decimal PluFreshQty
        {
            get;
            set;
        }

        //
        // 摘要:
        //     实际以10进制表达的熟食数量
        public decimal ResQty
        {
            get;
            set;
        }

        //
        // 摘要:
        //     折扣后的商品金额
        public decimal ResAmt
        {
            get;
            set;
        }

        //
        // 摘要:
        //     折扣后的商品单价
        public decimal ResPrice
        {
            get;
            set;
        }

        //
        // 摘要:
        //     转换后的商品货号
        public string ResItem
        {
            get;
            set;
        }
         
        /// <summary>
        /// Exactly 13 characters gives FreshMerchandise13; every other length, including 18, gives
        /// FreshMerchandise18, and a null code throws on Length.
        /// </summary>
        public static FreshMerchandise Create(string ItemSubNo)
        {
            FreshMerchandise freshMerchandise = null;
            if (ItemSubNo.Length == 13)
            {
                freshMerchandise = new FreshMerchandise13();
                freshMerchandise.ItemSubNo = ItemSubNo;
            }
            else
            {
                freshMerchandise = new FreshMerchandise18();
                freshMerchandise.ItemSubNo = ItemSubNo;
            }
            return freshMerchandise;
        }

        public virtual void ComparePriceAndAssignLowestPriceToItemPrice()
        {
        }

        /// <summary>
        /// The base ComparePriceAndAssignLowestPriceToItemPrice is empty, so on a plain
        /// FreshMerchandise this only copies ItemSubNo into ResItem.
        /// </summary>
        public override void ToComparePriceAndAssignLowestPriceToItemPrice()
        {
            ComparePriceAndAssignLowestPriceToItemPrice();
            ResItem = this.ItemSubNo;
        }

       

        public override void GetMerchandisExtendedInfo(string ItemSubNo)
        {
            base.GetMerchandisExtendedInfo(ItemSubNo);
            this.GetAmtAndQtyPrecision();
        }

        public void GetAmtAndQtyPrecision()
        {
            // An item passes if SxType is true or SxFlag is "J"; otherwise it throws before any
            // precision is read, as with SxType false and an empty SxFlag.
            if (!SxType && SxFlag != "J")
            {
                throw new RegardlessOfWeightItemException(ItemSubNo);
            }

            GetAmtPrecision();
            GetQtyPrecision();
        }

        /// <summary>
        /// Leaves every field untouched when the code does not carry the prefix. If the code is
        /// shorter than the prefix, Substring throws, the error is logged, and the method returns
        /// without throwing.
        /// </summary>
        public override void GetRealItemSubNo(string ItemSubNoStr)
        {
            string posPluFreshno = SysSettingCacheHelper.Instance.PosPluFreshno;
            string headItemSubNo = "";
            try
            {
                headItemSubNo = ItemSubNoStr.Substring(0, posPluFreshno.Length);
            }
            catch (Exception ex)
            {
                Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:GetRealItemSubNo :", "ItemSubNoStr:" + ItemSubNoStr + ",Message:" + ex.Message + ex.StackTrace);
                return;
            }

            // Only codes that start with the prefix and are exactly 13 or 18 characters long are
            // resolved.
            if (headItemSubNo == posPluFreshno && (ItemSubNoStr.Length == 13 || ItemSubNoStr.Length == 18))
            {
                if (!ItemSubNoStr.IsNumber())
                {
                    throw new WrongFreshCodeException(ItemSubNoStr);
                }

                // Keeps the characters between the prefix and position 7; for example, a
                // one-character prefix keeps the six characters that follow it.
                ItemSubNoStr = ItemSubNoStr.Substring(posPluFreshno.Length, 7 - posPluFreshno.Length);
                List<Middleware.Model.PDA.BIVItemSubnoResq> vItemList = BitItemInfoDI.Instance.GetVItemList(ItemSubNoStr);
                // Both zero matches and more than one match throw, so a short code is resolved
                // only when it names exactly one item.
                if (vItemList.Count != 1)
                {
                    throw new ItemDoesNotExitException(ItemSubNoStr);
                }

                ItemId = vItemList.FirstOrDefault().item_id;
                UnitNo = vItemList.FirstOrDefault().unit_no;
                ItemName = vItemList.FirstOrDefault().item_name;
                ItemNo = vItemList.FirstOrDefault().item_no;
                // Input holds the short code, which FreshGroupHelper and GeneralGruopHelper copy
                // into the response's ItemSubNo.
                Input = ItemSubNoStr;
            }
        }

        /// <summary>
        /// Maps the setting pos_plu_freshamt from "0" through "3" to factors 1, 10, 100 and 1000;
        /// any other value falls back to 100, so "1" gives 10.
        /// </summary>
        private void GetAmtPrecision()
        {
            decimal posPluFreshamt = 0m;
            switch (new JalvaRen.Middleware.Data.PDA.SystSystem().GetSystSystem("pos_plu_freshamt"))
            {
                case "0":
                    posPluFreshamt = decimal.One;
                    break;
                case "1":
                    posPluFreshamt = new decimal(10);
                    break;
                case "2":
                    posPluFreshamt = new decimal(100);
                    break;
                case "3":
                    posPluFreshamt = new decimal(1000);
                    break;
                default:
                    posPluFreshamt = new decimal(100);
                    break;
            }

            this.PluFreshAmt = posPluFreshamt;
        }

        /// <summary>
        /// Only SxFlag "J" sets PluFreshQty, from pos_plu_jjqtyrate with the same mapping as the
        /// amount factor; for any other item PluFreshQty keeps its previous value.
        /// </summary>
        public void GetQtyPrecision()
        {
            decimal posPluFreshqty = 0m;
            string sxFlag = SxFlag;
            if (sxFlag == "J")
            {
                switch (new JalvaRen.Middleware.Data.PDA.SystSystem().GetSystSystem("pos_plu_jjqtyrate"))
                {
                    case "0":
                        posPluFreshqty = decimal.One;
                        break;
                    case "1":
                        posPluFreshqty = new decimal(10);
                        break;
                    case "2":
                        posPluFreshqty = new decimal(100);
                        break;
                    case "3":
                        posPluFreshqty = new decimal(1000);
                        break;
                    default:
                        posPluFreshqty = new decimal(100);
                        break;
                }

                this.PluFreshQty = posPluFreshqty;
            }
        }

       

        /// <summary>
        /// Rebuilds the list on each call, then appends in this order the "AA" special price, the
        /// single discount price looked up with ItemPrice, and the single special price, skipping
        /// any lookup that returns null.
        /// </summary>
        public virtual void GetNoMemberSpecialPrice()
        {
            this.PosTspecPriceNewList = new List<PosTspecPriceNew1>();
            var specPriceModel = new PosTSpecPriceNew().GetSpecPrice(BranchId, ItemSubNo1, ItemId, "AA");
            if (specPriceModel != null)
            {               
                this.PosTspecPriceNewList.Add(specPriceModel);
            }
            var specDiscountPriceModel = new PosTSpecPriceNew().GetSingleDiscountPrice(BranchId, ItemSubNo1, ItemId, ItemPrice);
            if (specDiscountPriceModel != null)
            {
                this.PosTspecPriceNewList.Add(specDiscountPriceModel);
            }
            var singleSpecialPriceModel = new PosTSpecPriceNew().GetSingleSpecialPrice(BranchId, ItemSubNo1, ItemId);
            if (singleSpecialPriceModel != null)
            {
                this.PosTspecPriceNewList.Add(singleSpecialPriceModel);
            }
        }

        /// <summary>
        /// True for a FreshMerchandise or any subtype, including the 13 and 18 forms, built by
        /// AbsMerchandise.Create from the code and branch.
        /// </summary>
        public bool IsFreshMerchandise(string ItemSubNo, string BranchNo)
        {
            var mer = AbsMerchandise.Create(new BasePromotionReqItem() { ItemSubNo = ItemSubNo, BranchNo = BranchNo });
            if (mer is FreshMerchandise)
            {
                return true;
            }
            return false;       
        }

        /// <summary>
        /// True only for a fresh item that is neither FreshMerchandise13 nor FreshMerchandise18.
        /// </summary>
        public bool IsFreshGeneralMerchandise(string ItemSubNo, string BranchNo)
        {
            var mer = AbsMerchandise.Create(new BasePromotionReqItem() { ItemSubNo = ItemSubNo, BranchNo = BranchNo });
            if (mer is FreshMerchandise && !(mer is FreshMerchandise13) && !(mer is FreshMerchandise18))
            {
                return true;
            }
            return false;
        }
    }
}
