/*
 * Serves PDA requests for promotional prices and returns each answer wrapped in a ReturnModel.
 * GetPromotion gets the older price result as a stream. GetNewPromotion first refuses to run after
 * six or more straight ERP push failures, then sends the request to one of four private pricing
 * paths chosen by the configured product code. Each path copies the request's branch and member
 * numbers into its line items or passes them along, merges lines for the same item code, and turns
 * the backend's answer into a success or failure result.
 */
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ExceptionDTO.Commodity;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// Gives each promotion request one of two outcomes. It is either a success built with the
    /// SuccessResult chain or a failure built with ResultException or the ExceptionResult chain.
    /// </summary>
    public class SalePromotionRemote : Base.AccessTokenBaseBLL
    {
        #region 【取价格】

        /// <summary>
        /// 取价格:POS结算路径，具备自动处理分割捆绑关系型单品，针对满x折 扣x等促销手动分摊，
        /// (2022年3月26-已经在提取促销方案时已经处理过了：并增加了满一件折，组合内部最低价优惠，过滤其他单品促销优惠，同品满减原有单品促销优惠) 
        /// 增加代金折扣促销 特价
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public System.IO.Stream GetPromotion(ItemPriceReq req)
        {
            //1:初始化返回结果默认值
            var result = new ReturnModel<PromotionRespForApi>() { Data = new PromotionRespForApi() };

            // Every failure inside this try, including the product-code check below, is caught and
            // returned as a failed result; none is thrown to the caller.
            try
            {
                //------ step:2.--0.--根据参数，非法验证 ------------
                if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "2" &&
                    Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "27")
                {
                    // Only product codes 2 and 27 can use this pricing path; for any other code
                    // the general catch below turns this exception into a failed result.
                    throw new Exception("当前app版本，不支持此取价接口");
                }

                // Each line item gets the request-level branch and member numbers, because only
                // the item list is passed to the pricing engine. If itemlist is null, this throws
                // and the general catch handles it.
                req.itemlist.ForEach(r =>
                {
                    r.branchno = req.branchno;
                    r.vipno = req.vipno;
                });


                //------ step:4.--1.--调用取价接口 ------------
                PromotionRespForApi submitOrderResult = SalePromotionMain.Instance.GetPromotionRespForApi(req.itemlist);


                //------ step:8.--3.--处理返回结果 ------------
                result.SuccessResult1().
                          SuccessResult2(submitOrderResult).
                          SuccessResult3("成功").
                          SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).
                          SuccessResult5("").
                          SuccessResult6(ResultStatus.SUCESS);
                // Result converts the filled ReturnModel into the stream this method returns; the
                // two catch branches below use it the same way.
                return Result(result);
            }
            catch (CommodityPriceException ex)
            {
                // CommodityPriceException keeps its text in Msg, so that text is wrapped in a
                // plain Exception before ResultException records it.
                ResultException(ref result, new Exception(ex.Msg), this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }
        }
        #endregion

        #region 【取促销价格】
        /// <summary>
        /// 取新平台价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<PromotionModel> GetNewPromotion(ItemPriceReq2 req)
        {
            // This guard runs before any product-code branch, so once the shared failure counter
            // reaches 6, every kind of product is refused until the counter drops.
            if (SsPrInsertPosSaleReRemote.TotalPushOrderToErpErrorCount >= 6)
            {
                return new ReturnModel<PromotionModel>().ExceptionResult1().ExceptionResult2(new Exception("连续推单错误次数超过6次，请联系系统管理员处理"), "LocalCommonBLL", "GetNewPromotion").ExceptionResult3("失败").ExceptionResult4("").ExceptionResult5(null);

            }
            // Product codes 2 and 27 need one more check: the configured shop code must match the
            // request's branch number under CheckMidBrAndOrderBrForYs.
            if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27")
            {
                #region 【云盛】
                // Each step here uses null propagation, so a missing shop setting passes null to
                // the check instead of throwing.
                string shopcode = Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel?.ShopInfo?.ShopInfoSet?.ShopCode;
                // Both codes are trimmed before they are compared, so surrounding spaces alone
                // cannot cause a mismatch.
                if (!new BusinessPromotion().CheckMidBrAndOrderBrForYs(shopcode?.Trim(), req.branchno?.Trim()))
                {
                    return new ReturnModel<PromotionModel>().ExceptionResult1().ExceptionResult2(new Exception("请检查自助设备服务器地址与本地机构是否一致，或是归属关系"), "LocalCommonBLL", "GetNewPromotion").ExceptionResult3("失败").ExceptionResult4("").ExceptionResult5(null);
                }
                return GetNewPromotionForYS(req);
                #endregion
            }
            else if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5"
                 || Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
            {
                #region 【众阳】
                // Codes 5 and 24 share one path. It merges lines by item code and does not number
                // lines or split out fresh-code lines.
                return GetNewPromotionForZY(req);
                #endregion
            }
            else if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
            {
                #region 【贝莱顿】
                return GetNewPromotionForBLDPro(req);
                #endregion
            }
            else if (Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
            {
                #region 【易订】
                return GetNewPromotionForYD(req);
                #endregion
            }
            else
            {
                // Any product code not listed above gets a failure result rather than an
                // exception.
                return new ReturnModel<PromotionModel>().ExceptionResult1().ExceptionResult2(new Exception("erp商品类型不支持新促销"), "LocalCommonBLL", "GetNewPromotion").ExceptionResult3("失败").ExceptionResult4("").ExceptionResult5(null);

            }

        }

        /// <summary>
        /// 取云盛新平台价格
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private ReturnModel<PromotionModel> GetNewPromotionForYS(ItemPriceReq2 req)
        {
            // All later return paths fill and return this same result object.
            var result = new ReturnModel<PromotionModel>() { Data = new PromotionModel() };
            try
            {
                if (req.itemlist != null && req.itemlist.Count > 0)
                {
                    // Numbers the lines in their original order. With three lines, the orders are
                    // 1, 2 and 3.
                    int order = 0;
                    req.itemlist.ForEach(r => { r.order = order + 1; order = r.order; });
                    string freshno = SysSettingCacheHelper.Instance.PosPluFreshno; ;
                    int len = freshno.Length;
                    // Picks out lines whose item code is 13 or 18 characters long and starts with
                    // the configured fresh-item prefix. The substring length is capped at the
                    // code's own length so it cannot run past the end.
                    var fixlist = req.itemlist.Where(a => a.itemsubno.Length > 2 && (a.itemsubno.Length == 13 || a.itemsubno.Length == 18) && a.itemsubno.Substring(0, len > a.itemsubno.Length ? a.itemsubno.Length : len) == freshno).ToList();

                    // The JSON round trip makes separate copies of the fresh-code lines, so later
                    // changes to the originals do not reach the copies.
                    var fixTempList = JsonConvert.DeserializeObject<List<CombinationReq5>>(JsonConvert.SerializeObject(fixlist));
                    foreach (var item in fixlist)
                    {
                        // Remove works here because fixlist holds the same object references as
                        // req.itemlist.
                        req.itemlist.Remove(item);
                    }
                    List<CombinationReq5> _tempList = new List<CombinationReq5>();
                    _tempList.AddRange(fixTempList);

                    // Merges the remaining lines by item code, adding up their counts and keeping
                    // the earliest order. For example, A(count 1, order 1), B(2, 2) and A(3, 3)
                    // become A(4, 1) and B(2, 2). Fresh-code lines are not merged and are added
                    // back after the merged lines.
                    var list = req.itemlist.GroupBy(t => new { t.itemsubno }).Select(m =>
                    {
                        var o = new CombinationReq5();
                        o.itemsubno = m.Key.itemsubno;
                        o.count = m.Sum(x => x.count);
                        o.order = m.Min(x => x.order);
                        return o;
                    }).ToList();
                    list.AddRange(_tempList);
                    // The merged objects carry only item code, count and order, which is why the
                    // branch and member numbers are set again below.
                    req.itemlist = list;
                }
                else
                {
                    // An empty list keeps the steps below from failing on a null item list.
                    req.itemlist = new List<CombinationReq5>();
                }

                // Copies the request's branch and member numbers onto every line. The merged lines
                // need this because the merge left those fields out.
                req.itemlist.ForEach(r =>
                {
                    r.branchno = req.branchno;
                    r.vipno = req.vipno;
                });

                List<BasePromotionReqItem> items = new List<BasePromotionReqItem>();
                foreach (var item in req.itemlist)
                {
                    // Turns each request line into the neutral form that the merchandise lookup
                    // accepts.
                    items.Add(new BasePromotionReqItem()
                    {
                        BranchNo = item.branchno,
                        Count = item.count,
                        ItemSubNo = item.itemsubno,
                        VipNo = item.vipno,
                        Order = item.order
                    });

                }
                // Item1 holds the items that were found and go on to pricing. Item2 holds codes
                // the lookup rejected; these are added to the answer only when pricing succeeds.
                Tuple<List<Item>, List<ErrorItemSubno>> itemList = Business.Data.Imp.MerchandiseUtil.MerchandiseHelper.GetItemList(items);
                var resp = new BusinessPromotionYS().GetItemPrice(itemList.Item1, req.branchno, req.vipno);
                // Success needs both the code "0000" and IsOk; if either fails, the backend
                // message and data are returned as a failure.
                if (resp.code == "0000" && resp.IsOk)
                {
                    if (itemList.Item2 != null && itemList.Item2.Count > 0)
                    {
                        // A new error list is created here, so any error list already in the
                        // backend's data is replaced.
                        resp.data.ErrorItemList = new List<ErrorItemSubno>();
                        resp.data.ErrorItemList.AddRange(itemList.Item2);
                    }
                    return result.SuccessResult1().
                                  SuccessResult2(resp.data).
                                  SuccessResult3("成功").
                                  SuccessResult4("LocalCommonBLL", "GetNewPromotion").
                                  SuccessResult5("").
                                  SuccessResult6(ResultStatus.SUCESS);
                }

                // Even on failure, the backend's data is placed in the result so the caller can
                // still inspect it.
                return result.ExceptionResult1().ExceptionResult2(new Exception(resp.msg), "LocalCommonBLL", "GetNewPromotion").ExceptionResult3("失败").ExceptionResult4("GetNewPromotion:" + resp.msg).ExceptionResult5(resp.data);
            }
            catch (Exception ex)
            {
                // After an exception, the result still carries an empty item list and an empty
                // cash-reduction object, so callers can read it without finding nulls.
                return result.ExceptionResult1().ExceptionResult2(ex, "LocalCommonBLL", "GetNewPromotion").ExceptionResult3("失败").ExceptionResult4("GetNewPromotion:" + ex.Message).ExceptionResult5(new PromotionModel() { ItemList = new List<Item>(), ReduceCashInfo = new reducecash() });
            }
        }

        /// <summary>
        /// 取销服新平台的本地促销
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private ReturnModel<PromotionModel> GetNewPromotionForZY(ItemPriceReq2 req)
        {
            // This method has no try/catch, so exceptions from grouping or from the backend call
            // go straight to the caller.
            var result = new ReturnModel<PromotionModel>() { Data = new PromotionModel() };

            // Merges lines by item code and adds up the quantities; order and fresh-code handling
            // are not used here. If itemlist is null, null is passed on.
            List<Item> itemList = req.itemlist?.GroupBy(x => x.itemsubno).Select(x => new Item()
            {
                item_subno = x.Key,
                sale_qty = x.Sum(y => y.count),
            }).ToList();

            // The request's branch and member numbers go in as separate arguments instead of being
            // copied onto each item.
            var resp = new BusinessPromotion().GetNewPromotionForZY(itemList, req.branchno, req.vipno);
            // Uses the same success test as the other paths: the code must be "0000" and IsOk must
            // be true.
            if (resp.code == "0000" && resp.IsOk)
            {
                return result.SuccessResult1().
                              SuccessResult2(resp.data).
                              SuccessResult3("成功").
                              SuccessResult4("LocalCommonBLL", "GetNewPromotionForZY").
                              SuccessResult5("").
                              SuccessResult6(ResultStatus.SUCESS);
            }

            return result.ExceptionResult1().ExceptionResult2(new Exception(resp.msg), "LocalCommonBLL", "GetNewPromotionForZY").ExceptionResult3("失败").ExceptionResult4("GetNewPromotionForZY:" + resp.msg).ExceptionResult5(resp.data);

        }


        /// <summary>
        /// 取易订新平台的本地促销
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private ReturnModel<PromotionModel> GetNewPromotionForYD(ItemPriceReq2 req)
        {
            // Like the path above, this has no exception handling; any failure reaches the caller.
            var result = new ReturnModel<PromotionModel>() { Data = new PromotionModel() };

            // Merges lines by item code and adds up their quantities. For example, two lines of
            // the same code with counts 2 and 1 become one item with quantity 3.
            List<Item> itemList = req.itemlist?.GroupBy(x => x.itemsubno).Select(x => new Item()
            {
                item_subno = x.Key,
                sale_qty = x.Sum(y => y.count),
            }).ToList();

            // Same call pattern as the path above, but it uses this product's own backend method.
            var resp = new BusinessPromotion().GetNewPromotionForYD(itemList, req.branchno, req.vipno);
            if (resp.code == "0000" && resp.IsOk)
            {
                return result.SuccessResult1().
                              SuccessResult2(resp.data).
                              SuccessResult3("成功").
                              SuccessResult4("LocalCommonBLL", "GetNewPromotionForYD").
                              SuccessResult5("").
                              SuccessResult6(ResultStatus.SUCESS);
            }

            return result.ExceptionResult1().ExceptionResult2(new Exception(resp.msg), "LocalCommonBLL", "GetNewPromotionForYD").ExceptionResult3("失败").ExceptionResult4("GetNewPromotionForYD:" + resp.msg).ExceptionResult5(resp.data);

        }

        /// <summary>
        /// 取贝莱顿新平台的本地促销
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private ReturnModel<PromotionModel> GetNewPromotionForBLDPro(ItemPriceReq2 req)
        {
            // Unlike the other private paths, this result carries the exact class and method names
            // on success.
            var result = new ReturnModel<PromotionModel>() { Data = new PromotionModel() };

            try
            {
                #region 【获取中台会员折扣数据】
                // The member card stays null unless both conditions below hold; the later member
                // arguments then become null or 0.
                SsPrGetVipDetailZT vipcardinfo = null;
                bool isCyraVia = HttpRequestZT.IsCyraVia();
                // Member details are only fetched when IsCyraVia is true and a member number is
                // present; a blank member number skips the call.
                if (isCyraVia && !string.IsNullOrWhiteSpace(req.vipno))
                {
                    vipcardinfo = HttpRequestZT.CreateInstance().CyraViaGetVipDetail(req.vipno);
                }
                #endregion

                #region 【函数调用】
                // The database password is decrypted with the cached key before the service is
                // built; the other connection settings are passed as stored.
                SelfSerCashService webService = new SelfSerCashService(
                   SystemSetConfigHelper.Current.SystemSetModel.DataBase.ServiceName,
                   SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginName,
                   DEncrypt.Decrypt(SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginPass, SystemCacheHelper.Current.LoginPassKey),
                   SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseName,
                    SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType.GetHashCode().ToString());
                // Logs the full request and the member discount inputs before the call, so it can
                // be compared with the result logged afterward.
                LogWriter.Current.WriteText(AllowLogType.Pda, "GetNewPromotionForBLDPro_begin", $"req: {JsonConvert.SerializeObject(req)} isCyraVia={isCyraVia} cardtype={vipcardinfo?.type_no} preferentialType={vipcardinfo?.preferentialType} discount={vipcardinfo?.discount}");
                PromotionModel data = webService.GetSelfSerCashItemDetails(req, isCyraVia, vipcardinfo?.type_no, vipcardinfo?.preferentialType, Convert.ToDouble(vipcardinfo?.discount));
                LogWriter.Current.WriteText(AllowLogType.Pda, "GetNewPromotionForBLDPro_end", "result: " + JsonConvert.SerializeObject(data));
                #endregion

                return result.SuccessResult1().
                              SuccessResult2(data).
                              SuccessResult3("成功").
                              SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).
                              SuccessResult5("").
                              SuccessResult6(ResultStatus.SUCESS);
            }
            catch (Exception ex)
            {
                // Any failure, whether fetching member details, decrypting, or running the
                // service, ends as a failure result with null data.
                return result.ExceptionResult1().ExceptionResult2(ex, "SalePromotionRemote", "GetNewPromotionForBLDPro").ExceptionResult3("失败").ExceptionResult4("").ExceptionResult5(null);
            }
        }


        #endregion
    }

}
