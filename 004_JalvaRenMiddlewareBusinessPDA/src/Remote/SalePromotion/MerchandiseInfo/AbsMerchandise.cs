/*
 * Builds the merchandise object that the promotion calculation works on. Create looks up the
 * scanned code and rejects a code that matches several items. It picks a concrete subtype, then
 * copies the basic item fields and the request fields onto it. It loads member data and finally
 * calls the abstract CalcuMerchandisProps so the subtype fills in prices and promotion details.
 * The public properties are shared state: Create, GetVipInfo and the subtype's calculation write
 * them, and request items and price helpers read them later.
 */
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Data.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo
{ 
    public abstract class AbsMerchandise
    {
        /// <summary>
        /// Called last in Create, after the item, request and member fields are set, so an
        /// implementation can read BranchNo, ItemId, Input, VipNo, YhFlag and VipDiscount.
        /// </summary>
        public abstract void CalcuMerchandisProps(BasePromotionReqItem req);

        public List<PromotionBuyMap> PromotionBuyMapList { get; set; }
        public int ItemId { get; set; }
        public string ItemSubNo { get; set; }
        public string UnitNo { get; set; }
        public string ItemSubNo1 { get; set; }
        public string ItemSubNo2 { get; set; }
        public string BranchNo { get; set; }
        public string UnitFactor { get; set; }
        public string YhFlag { get; set; }
        public string SaleWay { get; set; }
        public decimal VipDiscount { get; set; }
        public string CardType { get; set; }
        public decimal SourcePrice { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal InPrice { get; set; }
        public string BranchId { get; set; }
        public decimal VipPrice { get; set; }
        public decimal SpecPrice { get; set; }
        public string FlowId { get; set; }
        public SingleProductResp PromotionResult { get; set; }
        /// <summary>
        /// Filled by a request item's GetPromotionPrice: the DM, single discount and single special
        /// items overwrite it, even with null, while the member items set it only when their
        /// conditions hold.
        /// </summary>
        public PosTspecPriceNew1 PosTspecPriceNew { get; set; }
        public List<PosTspecPriceNew1> PosTspecPriceNewList { get; set; }
        public string SpecFlag { get; set; }
        public string SpecFlagId { get; set; }
        public string DeductRate { get; set; }
        public string ItemName { get; set; }
        public string ItemNo { get; set; }
        public string ItemSize { get; set; }
        public string LifeCycleFlag { get; set; }
        public decimal MinSalePrice { get; set; }
        public string UseFlag { get; set; }
        public string ItemClsNo { get; set; }
        public string VipCardTypeId { get; set; }
        public string VipNo { get; set; }

        public decimal Count { get; set; }
        /// <summary>
        /// Keeps the code exactly as scanned. ItemSubNo may instead hold item_no from the lookup or
        /// whatever GetRealItemSubNo writes, so unit factor lookups use Input.
        /// </summary>
        public string Input { get; set; }
        public bool EnablePosSale { get; set; }
        public string CustgivingFlag { get; set; }

        public static AbsMerchandise Create(BasePromotionReqItem req)
        {
            AbsMerchandise merchandise = null;
            // A code must identify at most one item: more than one match throws
            // MultipleSameItemException before any object is built.
            var items = BitItemInfoDI.Instance.GetVItemList(req.ItemSubNo);
            if (items.Count > 1)
            {
                throw new MultipleSameItemException(req.ItemSubNo);
            }

            if (items.Count == 0)
            {
                // With no match, only the scanned code is passed on, and ItemId, ItemName, UnitNo
                // and InPrice are not filled by this method.
                merchandise = Fresh.FreshMerchandise.Create(req.ItemSubNo);
            }
            else if (items.Count == 1)
            {
                // A single match becomes FreshMerchandise5 when its extended info has sx_flag "Z"
                // or "J", and GeneralMerchandise otherwise.
                if (CheckFreshGeneralMerchandise(items.FirstOrDefault().item_id))
                {
                    merchandise = new Fresh.FreshMerchandise5();
                }
                else
                {
                    merchandise = new General.GeneralMerchandise();
                }

                merchandise.ItemId = items.FirstOrDefault().item_id;
                // ItemSubNo and ItemNo both take item_no from the lookup rather than the scanned
                // text.
                merchandise.ItemSubNo = items.FirstOrDefault().item_no;
                merchandise.UnitNo = items.FirstOrDefault().unit_no;
                merchandise.ItemName = items.FirstOrDefault().item_name;
                merchandise.ItemNo = items.FirstOrDefault().item_no;
                merchandise.InPrice = items.FirstOrDefault().in_price;
            }
            // Runs for both the no-match and single-match paths, so every returned object carries
            // the request's code, branch, count and member number.
            merchandise.Input = req.ItemSubNo;
            merchandise.BranchNo = req.BranchNo;
            merchandise.Count = req.Count;
            merchandise.VipNo = req.VipNo;

            // Member data must be loaded before CalcuMerchandisProps, because the member request
            // items and GetVipPrice read YhFlag, VipCardTypeId, VipDiscount and SaleWay.
            merchandise.GetVipInfo(req.VipNo);
            merchandise.CalcuMerchandisProps(req);
            return merchandise;
        }

        /// <summary>
        /// Returns true only when extended info exists and its sx_flag is "Z" or "J". A null record
        /// gives false, and lookup exceptions propagate to the caller.
        /// </summary>
        public static bool CheckFreshGeneralMerchandise(int ItemId)
        {
            try
            {
                var itemExtInfo = BitItemInfoDI.Instance.GetItemExtInfo(ItemId);
                if (itemExtInfo != null)
                {
                    if (itemExtInfo.sx_flag == "Z" || itemExtInfo.sx_flag == "J")
                    {
                        return true;//称重/空包商品
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// IsCyraVia chooses between the remote member service and the local member table. A
        /// missing member is logged, null is returned, and the member fields keep whatever values
        /// they already held. A found member fills the fields and the card type is returned.
        /// </summary>
        private string GetVipInfo(string VipNo)
        {
            if (HttpRequestZT.IsCyraVia())
            {
                MerchandiseVipInfo replynew = HttpRequestZT.CreateInstance().CyraViaGetMerchandiseVipInfo(VipNo);
                if (replynew == null)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipInfo", "中台会员不存在");
                    return null;
                }
                else
                {
                    YhFlag = replynew.YhFlag;
                    SaleWay = replynew.SaleWay;
                    VipDiscount = replynew.VipDiscount;
                    CardType = replynew.CardType;
                    VipCardTypeId = replynew.VipCardTypeId;
                    // VipPrice is reset to 0 here, and a real member price only appears when
                    // MerchandiseBase.GetVipPrice runs.
                    VipPrice = 0;
                }
                return replynew.CardType;
            }
            else
            {
                PosTVipInfoResp sale = new PosTVipInfo().GetVipInfo(VipNo);
                if (sale == null)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetVipInfo", "会员不存在");
                    return null;
                }
                else
                {
                    YhFlag = sale.yh_flag;
                    SaleWay = sale.SaleWay;
                    VipDiscount = sale.vip_discount;
                    CardType = sale.card_type;
                    // The local record has no separate card type id, so VipCardTypeId and CardType
                    // both receive card_type here.
                    VipCardTypeId = sale.card_type;
                    VipPrice = 0;
                }
                return sale.card_type;
            }
        }
    }
}
