/*
 * Implements the point-of-sale and member-payment operations of CommonBLL. Each public method
 * takes a request DTO, gets a data-access object from a Create factory keyed by the request's
 * MELROVANCustId (or from a shared Instance), and returns a ReturnModel. Saving a sale is the one
 * multi-step flow. Under a per-sheet lock it either replays the stored result for that sheet
 * number, or clears and refills the staging rows, runs the posting step and records its six output
 * values, so a repeated call gets the same answer. Member lookup goes to the central platform over
 * HTTP or to the local database, where some product codes transform the card number first. Most
 * methods log an exception and turn it into a failed ReturnModel with status -9 and the exception
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SqlDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        #region sqlserver

        /// <summary>
        /// 保存销售单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe(MaPrInsertPosSaleReReq req)
        {
            ReturnModel<MaPrInsertPosSaleReResp> re = new ReturnModel<MaPrInsertPosSaleReResp>();
            // Serialises concurrent saves of the same sheet number. Monitor.Exit in the finally
            // block must release the very object entered here, so this relies on
            // LockHelper.GetLock returning the same object for the same sheet number.
            Monitor.Enter(LockHelper.GetLock(req.SalesMaster.SheetNo));
            try
            {
                AbsSaleReDI di = AbsSaleReDI.Create(req.MELROVANCustId);
                // A stored result for the sheet means an earlier call already posted it, so that
                // result is replayed instead of posting the sale twice.
                OrderResultResponse resultResponse = di.GetOrderResult(req?.SalesMaster?.SheetNo);
                if (resultResponse != null)
                {
                    // Only Ret "0" is replayed as a failure with status -16. Any other stored
                    // value, including null, is replayed as a success carrying the already-called
                    // message.
                    if (resultResponse.Ret == "0")
                    {
                        // 如果有数据，且  ret =="0",返回上次的数据
                        return re.Fail<MaPrInsertPosSaleReResp>((-16).ToString(), resultResponse.Msg,
                            new MaPrInsertPosSaleReResp
                            {
                                FlowNo = resultResponse.FlowNo,
                                Ret = resultResponse.Ret,
                                Msg = resultResponse.Msg,
                                NewJf = resultResponse.NewJf,
                                TotalJf = resultResponse.TotalJf,
                                VipNo = resultResponse.VipNo
                            });
                    }
                    else
                    {
                        // 如果有数据，且  ret =="1",返回上次的数据
                        return re.Success<MaPrInsertPosSaleReResp>(new MaPrInsertPosSaleReResp
                        {
                            FlowNo = resultResponse.FlowNo, Ret = resultResponse.Ret, Msg = resultResponse.Msg,
                            NewJf = resultResponse.NewJf, TotalJf = resultResponse.TotalJf,
                            VipNo = resultResponse.VipNo
                        }, 1, 0, "接口已经调用成功，不能再次调用");
                    }
                }

                //还没有数据，则删掉上次的垃圾数据，
                di.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_master");
                // All three staging tables are cleared before inserting, so rows left by an
                // earlier attempt that never recorded a result do not mix with this request's
                // rows.
                di.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_detail");
                di.Delete2(req.SalesMaster.SheetNo, "ma_t_payss_detail");
                // 插入真实数据
                di.InsertSalessMaster(req.SalesMaster);
                // With a null or empty detail list only the master row is staged; the posting step
                // below still runs.
                if (req.SalesDetail != null && req.SalesDetail.Count > 0)
                {
                    foreach (var saleD in req.SalesDetail)
                    {
                        di.InsertSalessDetail(saleD);
                    }
                }

                if (req.SalesPayDetail != null && req.SalesPayDetail.Count > 0)
                {
                    foreach (var pay in req.SalesPayDetail)
                    {
                        // Only an exact match on the points-payment name qualifies. Such a row
                        // gets the master's DeductJf as text and the member number as TradeNo,
                        // which changes the request object itself before insertion.
                        if (!string.IsNullOrWhiteSpace(pay.PayName) && pay.PayName.Equals("积分支付"))
                        {
                            pay.DeductJf = req.SalesMaster.DeductJf.ToString();
                            pay.TradeNo = req.SalesMaster.VipNo;
                        }

                        di.InsertPayssDetail(pay);
                    }
                }

                // InsertSaleRe fills this array by position: 0 flow number, 1 member number, 2 new
                // points, 3 total points, 4 Ret, 5 message. It needs exactly six slots for the
                // reads below.
                object[] list = new object[6];
                di.InsertSaleRe(req.SalesMaster.SheetNo, ref list);
                // 保存执行结果，  移动从数据库临时表销售池表到正式表后添加执行记录
                di.DeleteOrderResult(req.SalesMaster.SheetNo);
                // The old result is deleted first so at most one result row exists per sheet. This
                // is the record the lookup at the top finds on a repeated call.
                di.InsertOrderResult(new OrderResultResponse
                {
                    SheetNo = req.SalesMaster.SheetNo,
                    FlowNo = list[0]?.ToString(),
                    VipNo = list[1]?.ToString(),
                    NewJf = list[2]?.ToString(),
                    TotalJf = list[3]?.ToString(),
                    Ret = list[4]?.ToString(),
                    Msg = list[5]?.ToString()
                });
                // Builds the response from the same array values that were just stored, so a first
                // call and a later replay return identical fields.
                MaPrInsertPosSaleReResp resp =
                    new MaPrInsertPosSaleReResp
                    {
                        FlowNo =  list[0]?.ToString(),
                        VipNo = list[1]?.ToString(),
                        NewJf = list[2]?.ToString(),
                        TotalJf = list[3]?.ToString(),
                        Ret = list[4]?.ToString(),
                        Msg = list[5]?.ToString()
                    };
                // Only Ret "0" maps to failure status -16. A null or any other Ret is reported as
                // success.
                if (resp.Ret == "0")
                {
                    return re.Fail<MaPrInsertPosSaleReResp>((-16).ToString(),
                        resp.Msg, resp);
                }


                return re.Success<MaPrInsertPosSaleReResp>(resp, 1, 0, "成功");
            }
            catch (Exception e)
            {
                // Logged under "DWT:" plus the method name, the same pattern the other catch
                // blocks in this class use.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<MaPrInsertPosSaleReResp>((-9).ToString(), e.Message, null);
            }
            finally
            {
                // Runs on every exit path, including the early replay returns inside the try
                // block.
                Monitor.Exit(LockHelper.GetLock(req.SalesMaster.SheetNo));
            }
        }

        /// <summary>
        /// 获取商品分类列表
        /// </summary>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetItemclsListResp>> MaPrGetItemclsList(
            MaPrGetItemclsListReq req)
        {
            try
            {
                // Passes the row version and operator id through and returns the data layer's
                // ReturnModel unchanged.
                return AbsItemDI.Create(req.MELROVANCustId).GetItemClsList(req.RowVersion, req.OperId);
            }
            catch (Exception e)
            {
                var re = new ReturnModel<List<MaPrGetItemclsListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<List<MaPrGetItemclsListResp>>((-9).ToString(), e.Message, null);
            }
        }

        /// <summary>
        /// 获取商品详情预览
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetItemDetailPreResp>> MaPrGetItemDetailPre(
            MaPrGetItemDetailPreReq req)
        {
            try
            {
                // For the preview, the request's master and details are written into the sale
                // staging tables first, so that GetItemDetailPre can read them back.
                AbsItemDI di = AbsItemDI.Create(req.MELROVANCustId);
                //新增逻辑-获取消费券后 用于预览页面展示数据
                di.Delete(req.Master.SheetNo, "ma_t_saless_master");
                di.InsertMaTSalessMaster(req.Master);
                // The detail table is cleared only when details are supplied. With a null or empty
                // list, detail rows from an earlier call for the same sheet remain.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // 批量删除插入数据
                    di.Delete(req.Master.SheetNo, "ma_t_saless_detail");
                    foreach (var saleD in req.Detail)
                    {
                        di.InsertMaTSalessDetail(saleD);
                    }
                }

                // Must run after the inserts above, because it works from the freshly staged rows.
                return di.GetItemDetailPre(req);
            }
            catch (Exception e)
            {
                var re = new ReturnModel<List<MaPrGetItemDetailPreResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<List<MaPrGetItemDetailPreResp>>((-9).ToString(), e.Message, null);
            }
        }

        /// <summary>
        /// Looks up a member or card either on the central platform or in the local database,
        /// depending on HttpRequestZT.IsCyraVia.
        /// </summary>
        public ReturnModel<MaPrGetVipPayDetailResp> MaPrGetVipPayDetail(MaPrGetVipPayDetailReq req)
        {
            #region 中台
            // This check comes before the blank-number validation below, so on the platform path
            // an empty VipNo is sent to the platform as is.
            if (HttpRequestZT.IsCyraVia())
            {
                ReturnModel<MaPrGetVipPayDetailResp> re = new ReturnModel<MaPrGetVipPayDetailResp>();
                // Item1 is the member record, or null when none is found. Item2 is error text that
                // goes into the not-found message below.
                var ztRes = HttpRequestZT.CreateInstance().CyraViaGetVipInfoCore(req.VipNo);
                var vipDetail = ztRes.Item1;
                if (vipDetail != null)
                {
                    // Balances come in hundredths. For example, a rechargeBalance of 12345 gives
                    // "123.45", and a null balance gives "0.00". A null consumBalance leaves
                    // VipConsAmount null rather than zero.
                    MaPrGetVipPayDetailRespZT re2 = new MaPrGetVipPayDetailRespZT()
                    {
                        Ret = "1",
                        CardNo = vipDetail.cardNo,
                        CardAmt = (vipDetail.rechargeBalance.GetValueOrDefault() * 0.01).ToString("#0.00"),
                        VipIntegral = vipDetail.currentIntegralB?.ToString(),
                        VipName = vipDetail.name,
                        VipMobile = vipDetail.tel,
                        VipBirthDate = vipDetail.birth?.ToString("yyyy-MM-dd"),
                        VipConsAmount = (vipDetail.consumBalance / 100.0)?.ToString("#0.00"),
                        CardType = vipDetail.erpCode,
                        CardTypeName = vipDetail.gradeName,
                        Discount = vipDetail.discount.GetValueOrDefault().ToString(),
                        PreferentialType = vipDetail.preferentialType != null
                            ? $"{vipDetail.preferentialType}"
                            : "",
                        userId = vipDetail.userId,
                        CzFlag = "1",
                        IsPwd = vipDetail.isPwd.HasValue ? $"{vipDetail.isPwd.GetValueOrDefault()}" : null
                    };
                    // Under product code 18 the card type is the grade id instead of erpCode.
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                        re2.CardType = $"{vipDetail.gradeId}";

                    re.Success<MaPrGetVipPayDetailResp>(re2, null, 0, "成功");
                    return re;
                }

                // 判断是否实体卡
                var entityCardDetail = HttpRequestZT.CreateInstance().CyraViaGetEntityCard(req.VipNo).Item1;
                // If no member matches, the number is tried as an entity card. Such cards get
                // fixed values: no points, discount 100, and CardSource "1".
                if (entityCardDetail != null)
                {
                    MaPrGetVipPayDetailRespZT re2 = new MaPrGetVipPayDetailRespZT()
                    {
                        Ret = "1",
                        CardNo = entityCardDetail.entityCardNo,
                        CardAmt = (entityCardDetail.defaultMoney * 0.01).ToString("#0.00"),
                        VipIntegral = "0",
                        VipName = entityCardDetail.name,
                        VipMobile = entityCardDetail.tel,
                        VipBirthDate = "",
                        VipConsAmount = "0",
                        CardType = entityCardDetail.erpCode,
                        CardTypeName = "中台购物卡",
                        Discount = "100",
                        PreferentialType = "1",
                        userId = entityCardDetail.id,
                        CzFlag = "1",
                        IsPwd = "",
                        CardSource = "1"
                    };
                    // Same product-code-18 override as for members, using the card's grade id.
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                        re2.CardType = entityCardDetail.cardGradeId;
                    re.Success<MaPrGetVipPayDetailResp>(re2, null, 0, "成功");
                    return re;
                }

                // A miss on both lookups still returns a success wrapper. Only Ret "0" and Msg
                // signal the failure, so callers must check Ret.
                return re.Success<MaPrGetVipPayDetailResp>(new MaPrGetVipPayDetailResp
                {
                    Ret = "0",
                    Msg = "中台" + req.VipNo + "会员查询失败:" + ztRes.Item2
                }, null, 0, "成功");
            }
            #endregion 中台

            // On the local path a blank number fails with status -25 before any database access.
            if (string.IsNullOrWhiteSpace(req.VipNo))
            {
                return new ReturnModel<MaPrGetVipPayDetailResp>().Fail<MaPrGetVipPayDetailResp>((-25).ToString(), "请求参数不存在", null);
            }

            // Only card type "1" goes through product-specific handling; every other card type is
            // looked up directly at the else branch.
            if (req.CardType == "1")
            {
                switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
                {
                    case "18":
                    case "4":
                    case "19":
                    case "21":
                    case "29":
                    case "15":
                        // Overwrites req.VipNo with the encrypted form. The lookup then matches on
                        // the encrypted value, and the caller's request object keeps that change.
                        req.VipNo = EncryptHelper.WX_Sn_Encrypt(req.VipNo);
                        return AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(req);
                    // These product codes look up the number exactly as given.
                    case "5":
                    case "24":
                        return AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(req);
                    default:
                        {
                            ReturnModel<MaPrGetVipPayDetailResp> re =
                                new ReturnModel<MaPrGetVipPayDetailResp>
                                {
                                    Data = new MaPrGetVipPayDetailResp()
                                };

                            #region 会员卡号解密

                            // With no "pos_vipic_pw" value configured, the number is looked up as
                            // given.
                            string key = AbsSystemDI.Create(req.MELROVANCustId).GetConfigValue("pos_vipic_pw");
                            if (string.IsNullOrEmpty(key))
                            {
                                // 根据卡编码获取卡信息
                                return AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(req);
                            }

                            // The configured key and the scanned number go to the remote call. Its
                            // Data becomes the number used for the lookup.
                            var data = KmdesDI.Instance.ReGetBossData<MsgDTO, string>(new MsgDTO
                            {
                                Key = key,
                                Str = req.VipNo
                            }).Data;

                            // The new request carries only VipNo and BranchNo. Other fields of the
                            // original request, such as CardType, are not passed on.
                            re = AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(new MaPrGetVipPayDetailReq() { VipNo = data, BranchNo = req.BranchNo });
                            if (re.Success)
                            {
                                // If the transformed number is reported with status -16 and the
                                // "cannot recognise" text, the lookup is retried with the original
                                // number.
                                if (re.StatusNo == (-16).ToString() && re.Message.Contains("无法识别"))
                                {
                                    return AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(req);
                                }
                            }

                            #endregion 会员卡号解密

                            return re;
                        }
                }
            }
            else
            {
                // Card types other than "1" are looked up directly on every product code.
                return AbsVipPayInfoDI.Create(req.MELROVANCustId).GetVipPayDetail(req);
            }

        }

        /// <summary>
        /// Forces SaleWay to "A", overwriting whatever the caller sent, and passes null as the
        /// second argument. There is no catch here, so exceptions reach the caller.
        /// </summary>
        public ReturnModel<string> MaPrInsertVipCost(MaPrInsertVipCostReq req)
        {
            req.SaleWay = "A";
            return AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req, null);
        }

        /// <summary>
        /// 根据查询条件查询商品信息
        /// </summary>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetCustomerListQuery(MaPrGetCustomerListQueryReq req)
        {
            var re = new ReturnModel<DataTable>();
            try
            {
                var dataSetReturn = AbsCustomerDI.Create(req.MELROVANCustId).GetCustomerListQuery(req);
                // Returns only the first table of the result set. A null result or null Data
                // yields a success with null data. A data set with no tables throws in the indexer
                // and ends in the -9 failure.
                return re.Success<DataTable>(dataSetReturn?.Data?.Tables[0], null, 0, "成功");
            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<DataTable>((-9).ToString(), e.Message, null);
            }
        }

        /// <summary>
        /// Restful配置信息
        /// </summary>
        /// <returns></returns>
        public ReturnModel<PdaRestfulConfigResp> PdaRestfulConfig(PdaRestfulConfigReq req)
        {
            try
            {
                // Configuration comes from a shared instance, not from a customer-keyed factory;
                // the request's fields are not consulted.
                return PdaRestfulConfigDI.Instance.GetPdaRestfulConfig();
            }
            catch (Exception e)
            {
                var re = new ReturnModel<PdaRestfulConfigResp>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<PdaRestfulConfigResp>((-9).ToString(), e.Message, null);
            }
        }
        #endregion sqlserver

        #region oracle

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrSheetDeleteResp> MaPrSheetDelete(
            MaPrSheetDeleteReq req)
        {
            try
            {
                // Forwards sheet type, sheet number and OrperId to the sheet data layer and
                // returns its ReturnModel unchanged.
                return AbsSheetDI.Create(req.MELROVANCustId).SheetDelete(
                    req.SheetType, req.SheetNo, req.OrperId);
            }
            catch (Exception e)
            {
                var re = new ReturnModel<MaPrSheetDeleteResp>();
                LogWriter.Current.WriteEx(
                    AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, e);
                return re.Fail<MaPrSheetDeleteResp>((-9).ToString(), e.Message,
                    null);
            }
        }


        #endregion oracle
    }
}
