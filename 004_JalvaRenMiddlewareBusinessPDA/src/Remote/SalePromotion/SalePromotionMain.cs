/*
 * Prices a basket and reshapes the result for the API. GetPromotionResp prices the request in two
 * ways: a combination scheme, and a per-product scheme filled by AbsFangAnHelper. It keeps the
 * cheaper result with a positive total and then applies single-item full-price reduction to it.
 * GetPromotionRespForApi calls GetPromotionResp and flattens the package details and product lines
 * of the result into one PromotionRespItemForApi2 list, merging repeated non-fresh lines. Apart
 * from the shared instance, the class keeps no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.Utils;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Combination;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Combination;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.SingleFullPriceReduction;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.FangAn;
using JalvaRen.Middleware.Data.PDA.SalePromotion;

namespace JalvaRen.Middleware.Business.PDA.Remote.SalePromotion
{
    public class SalePromotionMain : AccessTokenBaseBLL
    {
        #region 属性
        /// <summary>
        /// Shared instance, created on the first read of Instance.
        /// </summary>
        private static SalePromotionMain instanse;

        public static SalePromotionMain Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new SalePromotionMain();
                }
                return instanse;
            }
        }
        #endregion

        #region Api更改促销格式
        /// <summary>
        /// reqSource must hold at least one request, because branch and VIP number come from its
        /// first element; an empty list makes FirstOrDefault return null and the access throws.
        /// </summary>
        public PromotionRespForApi GetPromotionRespForApi(List<CombinationReq> reqSource)
        {
            string branchNo = reqSource.FirstOrDefault().branchno;
            string vipNo = reqSource.FirstOrDefault().vipno;
            PromotionRespForApi pForApi = new PromotionRespForApi() { ItemList = new List<PromotionRespItemForApi2>(), ErrorItemList = new List<ErrorItem>() };
            var resp = GetPromotionResp(reqSource);
            pForApi.ErrorItemList = resp.ErrorItemList;
            pForApi.SourceAmt = resp.SourceTotalAmt;
            pForApi.SaleAmt = resp.TotalAmt;

            #region 处理套餐
            // Package lines are added first, so a later non-fresh product line with the same
            // sub-number and flag AG merges into one of them.
            if (resp.TaoCanDetailList != null && resp.TaoCanDetailList.Count() > 0)
            {
                foreach (PromotionTaoCanResp item in resp.TaoCanDetailList)
                {
                    // Special-price rows for the package voucher. Each detail sub-number needs a
                    // matching row here, because that row's new_saleprice becomes the line's sale
                    // price and minimum price.
                    var tempNew = PosTSpecPriceNew.Instance.GetListByVoucherNo(item.VoucherNo);
                    if (item.DetailList != null && item.DetailList.Count > 0)
                    {
                        foreach (PromotionTaoCanItem n in item.DetailList)
                        {
                            var tem = tempNew.Where(r => r.item_subno == n.ItemSubNo).FirstOrDefault();
                            // Merchandise is built from the sub-number only to copy descriptive
                            // fields and the source price. Its Count is the package count, while
                            // the line quantity comes from the detail.
                            AbsMerchandise absMerchandise = AbsMerchandise.Create(new Single.BasePromotionReqItem { BranchNo = branchNo, ItemSubNo = n.ItemSubNo, VipNo = vipNo, Count = item.Count });
                            PromotionRespItemForApi2 pri = new PromotionRespItemForApi2();

                            // A blank deduct rate becomes 0; any other text must parse as a
                            // decimal, or decimal.Parse throws.
                            pri.deduct_rate = decimal.Parse(string.IsNullOrWhiteSpace(absMerchandise.DeductRate) ? "0" : absMerchandise.DeductRate);
                            pri.item_clsno = absMerchandise.ItemClsNo;
                            pri.item_name = absMerchandise.ItemName;
                            pri.item_no = absMerchandise.ItemNo;
                            pri.item_size = absMerchandise.ItemSize;
                            pri.item_subno = absMerchandise.ItemSubNo;
                            pri.min_saleprice = tem.new_saleprice;
                            pri.sale_price = tem.new_saleprice.ToString();
                            pri.sale_qty = n.Count;
                            pri.source_price = absMerchandise.SourcePrice.ToString();
                            // Package lines always carry flag AG and are always marked as
                            // promotion lines.
                            pri.spec_flag = "AG";
                            pri.spec_flowid = absMerchandise.SpecFlagId;
                            pri.unit_no = absMerchandise.UnitNo;
                            pri.IsPromotion = true;
                            pForApi.ItemList.Add(pri);
                        }
                    }
                }
            }
            #endregion
            if (resp.ItemList != null && resp.ItemList.Count > 0)
            {
                foreach (var item in resp.ItemList)
                {
                    #region 处理货号商品
                    // Non-fresh lines: the item's descriptive fields are copied onto each GoodItem
                    // row, and the good supplies sub-number, price, quantity and flag.
                    if (item.GoodList != null && item.GoodList.Count > 0 && !item.IsFresh)
                    {
                        foreach (GoodItem n in item.GoodList)
                        {
                            PromotionRespItemForApi2 pri = new PromotionRespItemForApi2();

                            pri.deduct_rate = decimal.Parse(string.IsNullOrWhiteSpace(item.DeductRate) ? "0" : item.DeductRate);
                            pri.item_clsno = item.ItemClsNo;
                            pri.item_name = item.ItemName;
                            pri.item_no = item.ItemNo;
                            pri.item_size = item.ItemSize;
                            pri.item_subno = n.ItemSubNo;
                            pri.min_saleprice = n.SalePrice;
                            // min_saleprice keeps the raw sale price, while sale_price is the text
                            // of DecimalHelper.Covert2 applied to that price.
                            pri.sale_price = DecimalHelper.Covert2(n.SalePrice).ToString();
                            pri.sale_qty = n.Qty;
                            pri.source_price = n.SourcePrice.ToString();
                            pri.spec_flag = n.SpecFlag;
                            pri.spec_flowid = item.SpecFlagId;
                            pri.unit_no = item.UnitNo;
                            // IsPromotion is set only when the good has a non-blank flag; a merged
                            // line keeps the value of the row it merges into.
                            if (!string.IsNullOrWhiteSpace(n.SpecFlag))
                            {
                                pri.IsPromotion = true;
                            }
                            // Only non-fresh lines (res false) are merged. A match is found by
                            // sub-number and flag, and the line updated is looked up the same way.
                            if (pForApi.ItemList.Exists(r => r.item_subno == pri.item_subno && r.spec_flag == pri.spec_flag && !r.res))
                            {
                                // Example: two goods with the same sub-number and an empty flag,
                                // with quantities 2 and 3, leave one row whose sale_qty is 5.
                                decimal temQty = pForApi.ItemList.Where(r => r.item_subno == pri.item_subno && r.spec_flag == pri.spec_flag && !r.res).FirstOrDefault().sale_qty;
                                // The merge adds the line's own quantity n.Qty to the existing row.
                                pForApi.ItemList.Where(r => r.item_subno == pri.item_subno && r.spec_flag == pri.spec_flag && !r.res).FirstOrDefault().sale_qty = temQty + n.Qty;
                            }
                            else
                            {
                                pForApi.ItemList.Add(pri);
                            }
                        }
                    }
                    #endregion

                    #region 处理生鲜商品
                    // Fresh lines are never merged. Each good becomes its own row with res true,
                    // which also stops later non-fresh lines from merging into it.
                    if (item.GoodList != null && item.GoodList.Count > 0 && item.IsFresh)
                    {
                        foreach (GoodItem n in item.GoodList)
                        {
                            PromotionRespItemForApi2 pri = new PromotionRespItemForApi2();

                            pri.deduct_rate = decimal.Parse(string.IsNullOrWhiteSpace(item.DeductRate) ? "0" : item.DeductRate);
                            pri.item_clsno = item.ItemClsNo;
                            pri.item_name = item.ItemName;
                            pri.item_no = item.ItemNo;
                            pri.item_size = item.ItemSize;
                            pri.item_subno = n.ItemSubNo;
                            pri.min_saleprice = n.SalePrice;
                            pri.sale_price = DecimalHelper.Covert2(n.SalePrice).ToString();
                            // The quantity is passed through DecimalHelper.Covert1 with 3, and the
                            // same value is stored as res_qty; res_amt takes the good's amount and
                            // res_item takes the item's.
                            pri.sale_qty = DecimalHelper.Covert1(n.Qty,3);
                            pri.source_price = n.SourcePrice.ToString();
                            pri.spec_flag = n.SpecFlag;
                            pri.spec_flowid = item.SpecFlagId;
                            pri.unit_no = item.UnitNo;

                            pri.res_item = item.ResItem;
                            pri.res_amt = n.Amt;
                            pri.res_qty = DecimalHelper.Covert1(n.Qty,3);
                            pri.res = true;

                            if (!string.IsNullOrWhiteSpace(n.SpecFlag))
                            {
                                pri.IsPromotion = true;
                            }
                            pForApi.ItemList.Add(pri);
                        }
                    }
                    #endregion
                }
            }

            return pForApi;

        }
        #endregion

        #region

        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public PromotionResp GetPromotionResp(List<CombinationReq> req)
        {

            #region 获取所有组合方案，返回最小的
            // Candidate results; only those with a positive TotalAmt are added.
            List<PromotionResp> promotionList = new List<PromotionResp>();
            // 组合方案
            try
            {
                // Any exception from the combination scheme is logged and swallowed, so the
                // per-product scheme still runs and may be the only candidate.
                PromotionResp combinationResp = new CombinationPromotion().GetPrice(req);
                if (combinationResp != null && combinationResp.TotalAmt > 0)
                    promotionList.Add(combinationResp);
            }
            catch (CommodityPriceException ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain GetPrice:", "GetPrice,  CommodityPriceException:" + ex.Message + ex.StackTrace);
            }
            catch (CombinationPromotionException ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain GetPrice:", "GetPrice,  CombinationPromotionException:" + ex.Message + ex.StackTrace);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SalepromotionMain CombinationPromotion:", "GetMinPrice,  Exception:" + ex.Message + ex.StackTrace);
            }
            //单品方案

            PromotionResp singleResp = new PromotionResp() { ItemList = new List<SingleProductResp>(), ErrorItemList = new List<ErrorItem>() };

            // GetAllFangAn fills the ItemList and ErrorItemList of singleResp, and the two totals
            // are then summed from its items.
            AbsFangAnHelper.CreateFangAn().GetAllFangAn(req, singleResp);
            singleResp.SourceTotalAmt = singleResp.ItemList.Sum(r => r.SourceAmt);
            singleResp.TotalAmt = singleResp.ItemList.Sum(r => r.TotalAmt);

            if (singleResp != null && singleResp.TotalAmt > 0)
                promotionList.Add(singleResp);

            // If neither scheme produced a positive total and there are per-product errors, a
            // single exception carries every error as sub-number, comma and message, with no
            // separator between entries.
            if (promotionList.Count == 0 && singleResp.ErrorItemList != null && singleResp.ErrorItemList.Count > 0)
            {
                StringBuilder strSb = new StringBuilder();
                foreach (var item in singleResp.ErrorItemList)
                {
                    strSb.Append(item.ItemSubNo + "," + item.Msg);
                }
                throw new Exception(strSb.ToString());
            }


            // The lowest total wins, and on a tie First picks the earlier candidate, which is the
            // combination result. For example, combination 90 and per-product 95 pick the
            // combination. If the list is empty and there are no errors, First throws
            // InvalidOperationException.
            PromotionResp resp = promotionList.First(r => r.TotalAmt == promotionList.Min(s => s.TotalAmt));

            // The branch number for the reduction step is taken from the first request, or left
            // empty when there is none.
            string branchno = "";
            if (req != null && req.Count > 0)
                branchno = req.First().branchno;

            // Single-item full-price reduction runs on the chosen response only after the choice
            // is made, so it cannot change which scheme wins.
            SingleFullPriceReductionPromotion.Instance.GetPrice(resp, branchno);

            #endregion
            return resp;
        }
        #endregion
    }
}
