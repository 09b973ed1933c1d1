/*
 * Runs the calculation chain for a merchandise object. It resolves the sub code and loads extended
 * item data, rejecting items that may not be sold. It then asks the request item for a promotion
 * price and lets the subtype compare prices. GetMerchandisExtendedInfo sets BranchId, UnitFactor,
 * ItemSubNo1, ItemSubNo2, SourcePrice and the starting ItemPrice, and every later step reads
 * these. GetVipPrice derives a member price from the sale way, the discount and the minimum sale
 * price.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo
{
    public class MerchandiseBase : AbsMerchandise
    {
        public bool SxType { get; set; }
        public string SxFlag { get; set; }

        /// <summary>
        /// The order matters: request items read BranchId, ItemSubNo1 and ItemPrice, which only
        /// exist after GetMerchandisExtendedInfo, and the comparison step needs the promotion row
        /// that GetPromotionInfo stores.
        /// </summary>
        public override void CalcuMerchandisProps(BasePromotionReqItem req)
        {
            GetRealItemSubNo(req.ItemSubNo);
            GetMerchandisExtendedInfo(req.ItemSubNo);
            GetPromotionInfo(req);
            ToComparePriceAndAssignLowestPriceToItemPrice();
        }

        public virtual void GetPromotionInfo(BasePromotionReqItem req)
        {
            // Writes the merchandise's branch and sub code back into the request before the
            // lookup. The base request item's GetPromotionPrice does nothing, so for the "Base"
            // type or any unknown type PosTspecPriceNew is left unset.
            req.BranchNo = BranchNo;
            req.ItemSubNo = ItemSubNo;
            req.GetPromotionPrice(this);
        }

        /// <summary>
        /// Empty by default; the subtypes override it to run their own lowest-price comparison.
        /// </summary>
        public virtual void ToComparePriceAndAssignLowestPriceToItemPrice()
        {
        }

        public virtual void GetRealItemSubNo(string ItemSubNo)
        {
        }

        /// <summary>
        /// The lookup uses ItemId, and the ItemSubNo parameter only appears in exception messages.
        /// The checks run in a fixed order, and the first failing one throws its own exception
        /// type.
        /// </summary>
        public virtual void GetMerchandisExtendedInfo(string ItemSubNo)
        {
            var items = BitItemInfoDI.Instance.GetItemExtInfo(this.ItemId);
            if (items == null)
            {
                throw new ItemDoesNotExitException(ItemSubNo);
            }

            // The fields are copied before any check, so the logged record and the object reflect
            // the item even when it is then rejected.
            UseFlag = items.use_flag;
            LifeCycleFlag = items.lifecycle_flag;
            MinSalePrice = items.min_saleprice;
            ItemClsNo = items.item_clsno;
            ItemSubNo2 = items.item_subno;
            SxFlag = items.sx_flag;
            SxType = items.sx_type;
            ItemSize = items.item_size;
            EnablePosSale = items.enable_possale;
            CustgivingFlag = items.custgiving_flag;

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetMerchandisPropsEx", "item:" + JsonConvert.SerializeObject(items));

            if (items.use_flag == "0")
            {
                throw new CannotSellInCurrentBranchException(ItemSubNo);
            }

            // Lifecycle values "0", "1" and "7" each reject the item with their own exception; any
            // other value passes.
            if (items.lifecycle_flag == "0")
            {
                throw new CannotSellInCurrentLifecycle0Exception(ItemSubNo);
            }
            if (items.lifecycle_flag == "1")
            {
                throw new CannotSellInCurrentLifecycle1Exception(ItemSubNo);
            }
            if (items.lifecycle_flag == "7")
            {
                throw new CannotSellInCurrentLifecycle7Exception(ItemSubNo);
            }

            if (items.enable_possale == false)
            {
                throw new CannotSellInPosException(ItemSubNo);
            }

            if (items.custgiving_flag == "1")
            {
                throw new NonSaleCommodityCannotSellException(ItemSubNo);
            }

            // BranchId is resolved from BranchNo and is needed by the control flag, price and
            // promotion queries that follow.
            BranchId = new JalvaRen.Middleware.Data.PDA.BitBranchInfo().GetBranchId(BranchNo);
            var BitItemSup = new JalvaRen.Middleware.Data.PDA.BitItemSup().GetCtrlPriceFlag(BranchId, ItemId);
            // && binds tighter than ||, so the item is rejected when the flag starts with "3"
            // followed by "0", or starts with "4" whatever follows. For example, "30" and "41" are
            // rejected and "31" passes.
            if (BitItemSup.Substring(0, 1) == "3" && BitItemSup.Substring(1, 1) == "0" || BitItemSup.Substring(0, 1) == "4")
            {
                throw new RegardlessOfPriceItemException(ItemSubNo);
            }

            string UnitFactor = new JalvaRen.Middleware.Data.PDA.BitItemUnit().GetUnitFactor(this.Input);
            // An empty unit factor means the scanned code has no unit entry: the factor becomes
            // "1" and ItemSubNo1 falls back to item_subno from extended info. Otherwise ItemSubNo1
            // is the scanned code itself.
            if (string.IsNullOrWhiteSpace(UnitFactor))
            {
                this.UnitFactor = "1";
                this.ItemSubNo1 = this.ItemSubNo2;
            }
            else
            {
                this.UnitFactor = UnitFactor;
                this.ItemSubNo1 = this.Input;
            }

            string SourcePrice = new JalvaRen.Middleware.Data.PDA.BitItemPrice().GetSourcePrice(new BitItemPriceRequest3
            {
                unit_factor = this.UnitFactor,
                branch_id = BranchId,
                item_id = ItemId,
                item_subno1 = ItemSubNo1,
                item_subno2 = ItemSubNo2
            });
            // decimal.Parse throws when the returned text is not a number, which aborts the
            // calculation.
            this.SourcePrice = decimal.Parse(SourcePrice);

            // Only when the system setting pos_check_inprice is "1" is a source price below
            // InPrice rejected; for example, a source price of 4.50 with an InPrice of 5.00
            // throws.
            if (new JalvaRen.Middleware.Data.PDA.SystSystem().GetSystSystem("pos_check_inprice") == "1")
            {
                if (this.SourcePrice < this.InPrice)
                {
                    throw new SalePriceIslowerThanPurchasePriceCannotSellException(ItemSubNo);
                }
            }

            // ItemPrice starts equal to SourcePrice, and later promotion and comparison steps work
            // from it.
            ItemPrice = this.SourcePrice;
        }

        /// <summary>
        /// The SaleWay parameter shadows the property of the same name. Ways "1" to "3" take
        /// vip_price1 to vip_price3 from the price row in both branches, and any other value yields
        /// ItemPrice.
        /// </summary>
        public void GetVipPrice(string SaleWay)
        {
            BitItemPriceRequest4 request = new BitItemPriceRequest4()
            {
                branch_id = BranchId,
                item_id = ItemId,
                item_subno1 = ItemSubNo1,
                item_subno2 = ItemSubNo2,
                sale_price = SourcePrice.ToString(),
                unit_factor = UnitFactor
            };
            // The member price row is read before the switch, whatever the sale way.
            var model = new JalvaRen.Middleware.Data.PDA.BitItemPrice().GetVipPrice(request);

            if (ItemPrice > MinSalePrice)
            {

                switch (SaleWay)
                {
                    case "0":
                        // The discount applies only above the minimum price and never goes below
                        // it. Example: ItemPrice 10, VipDiscount 0.9 and MinSalePrice 8 give 9; a
                        // discount of 0.7 gives 7, which is raised to 8.
                        VipPrice = (ItemPrice * VipDiscount) < MinSalePrice ? MinSalePrice : (ItemPrice * VipDiscount);
                        break;
                    case "1":
                        VipPrice = model.vip_price1;
                        break;
                    case "2":
                        VipPrice = model.vip_price2;
                        break;
                    case "3":
                        VipPrice = model.vip_price3;
                        break;
                    default:
                        VipPrice = ItemPrice;
                        break;
                }

            }
            else
            {
                // When ItemPrice is at or below MinSalePrice, way "0" applies no discount and
                // VipPrice equals ItemPrice.
                switch (SaleWay)
                {
                    case "0":
                        VipPrice = ItemPrice;
                        break;
                    case "1":
                        VipPrice = model.vip_price1;
                        break;
                    case "2":
                        VipPrice = model.vip_price2;
                        break;
                    case "3":
                        VipPrice = model.vip_price3;
                        break;
                    default:
                        VipPrice = ItemPrice;
                        break;
                }
            }
        }
    }
}
