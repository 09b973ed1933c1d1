/*
 * Takes sales orders and writes them into the pos_t_saless_master, pos_t_saless_detail and
 * pos_t_payss_detail tables, then runs the stored processing for each sheet through the
 * data-access field _SsPrInsertPosSaleRe_DAI. A first request only stages an order in the _bak
 * copies of those tables. A second request clears and rewrites the main tables for one sheet
 * number, calls Process and saves the outcome, so a repeated call for the same sheet gets the
 * stored answer instead of a second run. When HttpRequestZT.IsCyraVia() is true, the entry points
 * branch to ZT variants that also consume coupons and upload the order remotely before the local
 * write. Before any write, ReduceApplyItemSubNosSplitForYsZy spreads a payment amount over the
 * detail lines as deduct_amt. The repair methods later replay staged or failed sheets through the
 * same path, and work on one sheet is serialized by a Monitor lock keyed on its sheet number.
 */
using JalvaRen.Middleware.Data.PDA.InsertVipCost;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using SsPrInsertPosSaleRe = JalvaRen.Middleware.Model.PDA.SsPrInsertPosSaleRe;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// Derives from BaseBLL, which supplies Result (turns a ReturnModel into the Stream the public
    /// entry points return) and ResultException (records a caught exception into a model); every
    /// public method here ends through one of them or returns the model itself.
    /// </summary>
    public class SsPrInsertPosSaleReRemote : BaseBLL
    {
        /// <summary>
        /// Static, so one value is shared by every instance in the process. UploadSecondRequest
        /// sets it to 0 each time Process returns and adds one each time Process itself throws, so
        /// as far as this class updates it, it counts Process failures since the last call that
        /// returned.
        /// </summary>
        public static int TotalPushOrderToErpErrorCount { get; set; }
        /// <summary>
        /// Per-instance data-access object that performs every delete, insert, lookup and Process
        /// call below; nothing here opens a connection or transaction directly.
        /// </summary>
        private JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe _SsPrInsertPosSaleRe_DAI = new JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe();
        /// <summary>
        /// 线下开单提交
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream LingShouKaiDanUpload(PosTSalessRequest req, out ReturnModel<SsPrInsertPosSaleRe> returnObj)
        {
            // Logs the raw request before anything is changed, so the log keeps the client's own
            // oper_date and any deduct_amt values before the split overwrites them.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.LingShouKaiDanUpload,req:", "LingShouKaiDanUpload:" + JsonConvert.SerializeObject(req) + " ");
            if (req != null)
            {
                // oper_date is replaced by the server's current time only when the client sent
                // one; a null oper_date stays null and is inserted as such.
                if (req.salesmaster?.oper_date != null)
                {
                    req.salesmaster.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            // Must run before UploadSecondRequest: it writes deduct_amt onto the same detail
            // objects that InsertTempTableSecondRequest later inserts, so reversing the two would
            // store the lines without their share of the payment.
            ReduceApplyItemSubNosSplitForYsZy(req);
            // The model is returned twice, once through returnObj and once turned into a Stream by
            // Result, so a caller can check Success without reading the stream.
            ReturnModel<SsPrInsertPosSaleRe> result = UploadSecondRequest(req);
            returnObj = result;
            return Result(result);
        }
        public Stream VipCostZiZhuGouUpload(MaPrVipCostAndPayReq req1)
        {
            // With the IsCyraVia switch on, the whole request goes to VipCostZiZhuGouUploadZT,
            // which also uploads the order remotely; everything below is the local-only path.
            if (HttpRequestZT.IsCyraVia())
            {
                return VipCostZiZhuGouUploadZT(req1);
            }

            #region VIP会员余额支付

            // Starts empty and is only filled on the failure paths; a successful charge returns
            // the model produced by UploadSecondRequest instead.
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>();
            try
            {
                // GetReqObj copies the incoming model into the request shapes used here and stamps
                // oper_date with the current time; it throws when req1 or its pay or detail lists
                // are missing, and the catch below turns that into an error result.
                var req = GetReqObj(req1);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.VipCostZiZhuGouUpload,req:", "VipCostZiZhuGouUpload:" + JsonConvert.SerializeObject(new { req.PosTSalessRequest, req.VipPayInfoRequest }) + " ");
                // The split works on the converted request, so the deduct_amt values land on the
                // same detail objects that UploadSecondRequest will insert.
                ReduceApplyItemSubNosSplitForYsZy(req.PosTSalessRequest);
                if (!string.IsNullOrEmpty(req?.PosTSalessRequest?.salesmaster?.vip_no) && SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5"
                       || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
                {
                    // For the matching product codes, deduct_jf is totalled over every detail line
                    // with a value above zero (lines of 5, 0 and 3 give 8). When the total is
                    // above zero it is copied with sumsale_amt onto the member payment request, so
                    // it travels with the single ToInsertVipCost call below.
                    decimal sumdeduct_jf = 0;
                    decimal sumsale_amt = 0;
                    req?.PosTSalessRequest?.salesdetail?.ForEach(x =>
                    {
                        if (x.deduct_jf > 0)
                        {
                            sumdeduct_jf += x.deduct_jf ?? 0;
                            sumsale_amt = x.sale_price * x.sale_qty ?? 0;
                        }
                    });
                    if (sumdeduct_jf > 0 && req.VipPayInfoRequest != null)
                    {
                        req.VipPayInfoRequest.sale_amt = sumsale_amt;
                        req.VipPayInfoRequest.deduct_jf = sumdeduct_jf;
                    }
                }
                // Charges the member through the injected implementation. Only Success together
                // with StatusNo "-100" goes on to write the order; any other outcome, including
                // Success with another status, falls through to the failure result with the
                // returned Message.
                var returnModel = AbsInsertVipCostDI.Create().ToInsertVipCost(req.VipPayInfoRequest);
                if (returnModel.Success)
                {
                    if (returnModel.StatusNo == "-100")
                    {
                        //提交数据更新
                        ReturnModel<SsPrInsertPosSaleRe> result1 = UploadSecondRequest(req.PosTSalessRequest);
                        // The charge has already been accepted when this runs; if the write fails,
                        // the caller sees UploadSecondRequest's own model, and nothing in this
                        // method reverses the charge.
                        return Result(result1);
                    }
                }
                // Reached when the charge was not accepted: ret "1" with the charge's message,
                // under the ReturnEnum.timeOut category.
                return Result(result.CommonResult1(ReturnEnum.timeOut)
                        .CommonResult2(new SsPrInsertPosSaleRe { ret = "1" })
                        .CommonResult3(returnModel.Message)
                        .CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                        .CommonResult5(1)
                        );
            }
            catch (Exception ex)
            {
                // Collects exceptions from GetReqObj, the points totals, the charge and the split.
                // UploadSecondRequest catches its own errors and returns them as a model, except
                // the empty-sheet-number check, which throws and also lands here.
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(result);
            }

            #endregion
        }

        /// <summary>
        /// 中台会员支付自助购
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private Stream VipCostZiZhuGouUploadZT(MaPrVipCostAndPayReq req1)
        {
            #region 中台处理

            // Amounts sent to the coupon service are in hundredths: each is multiplied by 100 and
            // converted to int, so 12.34 becomes 1234.
            int multiple = 100;
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>();
            try
            {
                var req = GetReqObj(req1);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.VipCostZiZhuGouUpload InserOrderAndCost,req:", JsonConvert.SerializeObject(new { req.PosTSalessRequest, req.VipPayInfoRequest }) + " ");
                // Unlike the local path, no points totals are added and the split has not run yet.
                // The charge comes first, and its Data is kept as tradeNo, the order number used
                // for coupon consumption, the remote upload and the returned msg.
                var vipCostReturnModel = AbsInsertVipCostDI.Create().ToInsertVipCost(req.VipPayInfoRequest);

                if (vipCostReturnModel.Success)
                {
                    if (vipCostReturnModel.StatusNo == "-100")
                    {
                        var tradeNo = vipCostReturnModel.Data;
                        // Finds the first pay line whose pay_way is exactly "D" (the comma
                        // wrapping makes it a whole-code match) and writes the member card number
                        // into both its trade_no and vip_no; every other pay line is left as sent.
                        var member = req.PosTSalessRequest?.salespaydetail?.Where(x => ",D,".Contains("," + x.pay_way + ","))?.FirstOrDefault();
                        if (member != null)
                        {
                            member.trade_no = req.VipPayInfoRequest.CardNo;
                            member.vip_no = req.VipPayInfoRequest.CardNo;//vip_no 冗余信息
                        }
                        // Set on the request object before both the remote upload and the local
                        // write, which receive this same object.
                        req.PosTSalessRequest.PayFlag = "1";
                        #region 核销券
                        // Coupon lines are those with pay_way "U". With multiple 100, a sale_amt
                        // of 50.00 starts tempCost at 5000; coupons of 10.00 and 45.00 subtract
                        // 1000 and then 4500, and the -500 is clamped to 0, so the remaining
                        // amount sent is never below zero.
                        if (req.PosTSalessRequest.salespaydetail.Any(u => u.pay_way == "U"))
                        {
                            var tempCost = Convert.ToInt32(req.PosTSalessRequest.salesmaster.sale_amt * multiple);
                            var couponIdList = new List<ZTCoupon>();
                            foreach (var t in req.PosTSalessRequest.salespaydetail.Where(u => u.pay_way == "U").ToList())
                            {
                                tempCost -= Convert.ToInt32(t.pay_amt * multiple);
                                if (tempCost < 0)
                                {
                                    tempCost = 0;
                                }
                                // Each coupon's trade_no must be an integer string, because
                                // Convert.ToInt32 throws otherwise; on this path the catch below
                                // turns that into an error result before any order upload.
                                couponIdList.Add(new ZTCoupon()
                                {
                                    couponId = Convert.ToInt32(t.trade_no),
                                });
                            }
                            // Consumes every listed coupon in one call against tradeNo. The
                            // outcome only decides whether a success line is logged; a failed
                            // consumption does not stop the order upload that follows.
                            var consumeCoupon = HttpRequestZT.CreateInstance().CyraViaConfirmConsumeCoupon(tradeNo,
                                req.PosTSalessRequest.salesmaster.userId, couponIdList,
                                req.VipPayInfoRequest.BranchNo, req.VipPayInfoRequest.CashierNo, tempCost);
                            if (consumeCoupon.Item1)
                            {
                                var coupnId = consumeCoupon.Item2.coupon?.FirstOrDefault()?.couponId;
                                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:会员余额支付 VipCostZiZhuGouUpload:",
                                    $" 核销优惠券成功，核销券号{coupnId}");
                            }
                        }
                        #endregion
                        // The split runs after coupon consumption but before the remote upload, so
                        // the uploaded order and the local rows carry the same deduct_amt values.
                        ReduceApplyItemSubNosSplitForYsZy(req.PosTSalessRequest);
                        // The returned tuple is read as Item1 for success, Item2 for the message
                        // shown on failure and Item3 for the points details used below, which may
                        // be null.
                        var orderUploadResult = HttpRequestZT.CreateInstance().CyraViaOrderUpload(req.PosTSalessRequest, tradeNo, req.PosTSalessRequest.salesmaster.userId,
                            req.VipPayInfoRequest.CashierNo); //总台新后台传会员号码userId 
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:上传订单返回结果:", " cyraViaOrderNo:" + tradeNo + " uploadOrderResult " + JsonConvert.SerializeObject(orderUploadResult) + " ");
                        // A failed upload ends the method with ret "1" and the upload's message;
                        // the member charge and any coupon consumption already made stay as they
                        // are, and nothing is written locally.
                        if (!orderUploadResult.Item1)
                        {
                            return Result(result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(new SsPrInsertPosSaleRe { ret = "1" }).CommonResult3(orderUploadResult.Item2)
                                                   .CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).CommonResult5(1));
                        }
                        // newJf is put on the master before the local write so the stored row
                        // carries the points from the upload; with no Item3 the conversion yields
                        // 0.
                        req.PosTSalessRequest.salesmaster.newJf = Convert.ToInt32(orderUploadResult.Item3?.integral);
                        #region 中台上传订单成功，处理后续平台积分规则,目前平台是第二此写请求，先按第二此请求处理
                        // Writes the order locally. If this sheet already has a stored result,
                        // UploadSecondRequest returns that instead of processing again, and the
                        // points fields below are still overwritten from the upload response.
                        var uploadDataItem = UploadSecondRequest(req.PosTSalessRequest);
                        uploadDataItem.Data.vip_no = req.PosTSalessRequest.salesmaster.vip_no;
                        // Points fields come from the remote response when it has one and are set
                        // to the string "0" otherwise, so on this path none of the four is left
                        // unset.
                        if (orderUploadResult.Item3 != null)
                        {
                            uploadDataItem.Data.new_jf = orderUploadResult.Item3.integral.ToString();
                            uploadDataItem.Data.total_jf = orderUploadResult.Item3.totalIntegral.ToString();
                            uploadDataItem.Data.deservedIntegral = orderUploadResult.Item3.deservedIntegral.ToString();
                            uploadDataItem.Data.overIntegralLimit = orderUploadResult.Item3.overIntegralLimit.ToString();
                        }
                        else
                        {
                            uploadDataItem.Data.new_jf = "0";
                            uploadDataItem.Data.total_jf = "0";
                            uploadDataItem.Data.deservedIntegral = "0";
                            uploadDataItem.Data.overIntegralLimit = "0";
                        }
                        //记录总台返回订单No
                        uploadDataItem.Data.msg = tradeNo;
                        // From here msg holds the remote order number tradeNo instead of Process's
                        // message, and both this log line and the returned model carry it.
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:VipCostZiZhuGouUpload 会员支付:", "flowNo " + uploadDataItem.Data.flow_no + " cyraViaOrderNo:" + tradeNo + " 返回结果: " + JsonConvert.SerializeObject(uploadDataItem) + " ");
                        result.SuccessResult1().SuccessResult2(uploadDataItem.Data).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(1);
                        #endregion
                        return Result(result);
                    }
                }

                // Reached when the charge was not accepted; unlike the local path, this reports
                // the SQLServerStoreLogicError category.
                return Result(result.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                        .CommonResult2(new SsPrInsertPosSaleRe { ret = "1" })
                        .CommonResult3(vipCostReturnModel.Message)
                        .CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name)
                        .CommonResult5(1)
                        );
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                // After ResultException records the exception, the category is set to
                // SQLServerStoreLogicError, so exceptions and rejected charges report the same
                // category in this method.
                result.CommonResult1(ReturnEnum.SQLServerStoreLogicError);
                return Result(result);
            }

            #endregion 独立的会员支付中台处理
        }

        /// <summary>
        /// 会员余额支付转换
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private VipPayAndCostRequest GetReqObj(MaPrVipCostAndPayReq req1)
        {
            // Every nested read uses null-conditional access, so a missing SalesMaster or
            // MaPrInsertVipCostModel gives null fields and 0 for the two amounts instead of
            // throwing; req1 itself and its SalesPayDetail and SalesDetail lists must still be
            // present, since they are read directly.
            VipPayAndCostRequest req = new VipPayAndCostRequest()
            {
                PosTSalessRequest = new PosTSalessRequest()
                {
                    salesdetail = new List<PosTSalessDetailRequest>(),
                    salesmaster = new PosTSalessMasterRequest()
                    {
                        branch_no = req1?.MaPrInsertPosSaleModel?.SalesMaster?.BranchNo,
                        cashier_no = req1?.MaPrInsertPosSaleModel?.SalesMaster?.CashierNo,
                        cash_no = req1?.MaPrInsertPosSaleModel?.SalesMaster?.CashNo,
                        memo = req1?.MaPrInsertPosSaleModel?.SalesMaster?.Memo,
                        oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        sale_amt = req1?.MaPrInsertPosSaleModel?.SalesMaster?.SaleAmt != null ? req1.MaPrInsertPosSaleModel.SalesMaster.SaleAmt : 0,
                        sale_way = req1?.MaPrInsertPosSaleModel?.SalesMaster?.SaleWay,
                        sheet_no = req1?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo,
                        source_sheetno = req1?.MaPrInsertPosSaleModel?.SalesMaster?.SourceSheetNo,
                        up_flag = req1?.MaPrInsertPosSaleModel?.SalesMaster?.UpFlag,
                        vip_no = req1?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo,
                        userId = req1?.MaPrInsertPosSaleModel?.SalesMaster?.userId,
                    },
                    salespaydetail = new List<PosTPayssDetailRequest>(),
                    xq_orderno = req1?.MaPrInsertPosSaleModel?.XqOrderNo,
                    xq_ordertype = req1?.MaPrInsertPosSaleModel?.XqOrderType,
                },
                VipPayInfoRequest = new VipPayInfoRequest()
                {
                    BranchNo = req1?.MaPrInsertVipCostModel?.BranchNo,
                    CardNo = req1?.MaPrInsertVipCostModel?.CardNo,
                    CashierNo = req1?.MaPrInsertVipCostModel?.CashierNo,
                    EncryptBalance = req1?.MaPrInsertVipCostModel?.EncryptBalance,
                    OrderNo = req1?.MaPrInsertVipCostModel?.OrderNo,
                    PayAmt = req1?.MaPrInsertVipCostModel?.PayAmt != null ? req1.MaPrInsertVipCostModel.PayAmt : 0,
                },
                access_token = req1.AccessToken,
            };
            if (req?.PosTSalessRequest?.salesmaster == null || req?.PosTSalessRequest?.salesdetail == null)
            {
                throw new Exception("数据异常");
            }
            // Each pay line is copied field by field with flow_id blanked; a null element gives a
            // line of nulls and zero amounts.
            foreach (var tsp in req1.MaPrInsertPosSaleModel.SalesPayDetail)
            {
                PosTPayssDetailRequest pos = new PosTPayssDetailRequest()
                {
                    coin_no = tsp?.CoinNo,
                    flow_id = "",
                    free_flag = tsp?.FreeFlag,
                    pay_amt = tsp != null ? tsp.PayAmt : 0,
                    pay_way = tsp?.PayWay,
                    PlatformDiscountAmount = tsp != null ? tsp.PlatformDiscountAmount : 0,
                    PlatformDiscountAmountDesc = tsp?.PlatformDiscountAmountDesc,
                    sell_way = tsp?.SellWay,
                    sheet_no = tsp?.SheetNo,
                    ShopAmount = tsp != null ? tsp.ShopAmount : 0,
                    ShopDiscountAmount = tsp != null ? tsp.ShopDiscountAmount : 0,
                    ShopDiscountAmountDesc = tsp?.ShopDiscountAmountDesc,
                    trade_no = tsp?.TradeNo,
                    UserAmount = tsp != null ? tsp.UserAmount : 0,
                };
                req?.PosTSalessRequest.salespaydetail.Add(pos);
            }
            // Detail lines are copied with flow_id blanked, including deduct_jf, the promotion
            // numbers and discount amounts, and couponDeductionMoneyDouble, which the points
            // totals and the split read later.
            foreach (var tsd in req1.MaPrInsertPosSaleModel.SalesDetail)
            {
                var m = req.PosTSalessRequest.salesdetail;
                var items = new PosTSalessDetailRequest()
                {
                    deduct_rate = tsd != null ? tsd.DeductRate : 0,
                    flow_id = "",
                    item_clsno = tsd?.ItemClsno,
                    item_no = tsd?.ItemNo,
                    item_subno = tsd?.ItemSubno,
                    res_item = tsd?.ResItem,
                    sale_amt = tsd != null ? tsd.SaleAmt : 0,
                    sale_price = tsd != null ? tsd.SalePrice : 0,
                    sale_qty = tsd != null ? tsd.SaleQty : 0,
                    sheet_no = tsd?.SheetNo,
                    source_price = tsd != null ? tsd.SourcePrice : 0,
                    spec_flag = tsd?.SpecFlag,
                    spec_flowid = tsd?.SpecFlowId,
                    deduct_jf = tsd.DeductJf,
                    spec_jf = tsd.SpecJf,
                    fpromote_no = tsd.FpromoteNO,
                    fpromote2_no = tsd.Fpromote2NO,
                    fpromote3_no = tsd.Fpromote3NO,
                    ffav_amt = tsd.FfavAmt,
                    ffav2_amt = tsd.Ffav2Amt,
                    ffav3_amt = tsd.Ffav3Amt,
                    couponDeductionMoneyDouble = tsd.couponDeductionMoneyDouble
                };
                m.Add(items);
            }

            // Must come after the detail lines are filled, because for some product codes it
            // replaces the master sale_amt with their total.
            GetSaleMasterAmt(req);

            return req;
        }

        /// <summary>
        /// 处理总台的应收金额
        /// </summary>
        /// <param name="req"></param>
        private void GetSaleMasterAmt(VipPayAndCostRequest req)
        {
            // A null detail list leaves the master amount as copied from the incoming model.
            if (req?.PosTSalessRequest?.salesdetail == null)
                return;
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "18":
                case "4":
                case "19":
                case "21":
                case "29":
                    // For these product codes the master amount is rebuilt from the lines: details
                    // of 12.50 and 7.50 give 20.00, and an empty list gives 0 because Sum over
                    // nullable decimals skips nulls. Every other code keeps the SaleAmt from the
                    // incoming master, or 0.
                    req.PosTSalessRequest.salesmaster.sale_amt = req.PosTSalessRequest.salesdetail.Sum(r => r.sale_amt);
                    break;
            }
        }

        /// <summary>
        /// 会员支付等接口请求
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream ZiZhuGouUpload(JalvaRen.Middleware.Model.PDA.RequestDTO.PosTSalessRequest req)
        {
            // Logged before the IsCyraVia branch, so both paths leave the raw request in the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.ZiZhuGouUpload,req:", "ZiZhuGouUpload:" + JsonConvert.SerializeObject(req) + " ");
            if (HttpRequestZT.IsCyraVia())
            {
                return ZiZhuGouUploadZT(req);
            }
            ReturnModel<SsPrInsertPosSaleRe> result;
            if (!string.IsNullOrEmpty(req?.salesmaster?.vip_no) && SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
            {
                // Points are settled before the order write: deduct_jf from every line above zero
                // is totalled (5, 0 and 3 give 8) and, when above zero, sent through
                // ToInsertVipCost with PayAmt 0 and the sheet number as OrderNo.
                decimal sumdeduct_jf = 0;
                decimal sumsale_amt = 0;
                req.salesdetail?.ForEach(x =>
                {
                    if (x.deduct_jf > 0)
                    {
                        sumdeduct_jf += x.deduct_jf ?? 0;
                        sumsale_amt = x.sale_price * x.sale_qty ?? 0;
                    }
                });
                if (sumdeduct_jf > 0)
                {
                    var returnModel = AbsInsertVipCostDI.Create().ToInsertVipCost(new VipPayInfoRequest
                    {
                        CardNo = req?.salesmaster?.vip_no,
                        BranchNo = req?.salesmaster?.branch_no,
                        CashierNo = req?.salesmaster?.cashier_no,
                        PayAmt = 0,
                        OrderNo = req?.salesmaster?.sheet_no,
                        sale_amt = sumsale_amt,
                        deduct_jf = sumdeduct_jf
                    });
                    // Only Success with StatusNo "-100" lets the write go ahead; any other outcome
                    // returns the service's message with a null Data, and nothing is written
                    // locally.
                    if (returnModel.Success && returnModel.StatusNo == "-100")
                    {
                    }
                    else
                    {
                        return Result(new ReturnModel<SsPrInsertPosSaleRe>().CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                       .CommonResult2(null)
                       .CommonResult3(returnModel.Message)
                       .CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleReZY", "GetList")
                       .CommonResult5("")
                      );
                    }
                }
            }
            if (req != null)
            {
                // As in LingShouKaiDanUpload, only a non-null oper_date is replaced with the
                // current time.
                if (req.salesmaster?.oper_date != null)
                {
                    req.salesmaster.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            ReduceApplyItemSubNosSplitForYsZy(req);
            // No money is charged on this path; after the optional points call and the split, the
            // request goes straight to UploadSecondRequest.
            result = UploadSecondRequest(req);
            return Result(result);
        }

        /// <summary>
        /// 会员支付等接口请求（中台）
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        private Stream ZiZhuGouUploadZT(JalvaRen.Middleware.Model.PDA.RequestDTO.PosTSalessRequest req)
        {
            #region 中台现在处理

            // Same hundredths scaling as VipCostZiZhuGouUploadZT, but here coupons are consumed
            // against the local sheet_no, since this path makes no member charge that would return
            // a trade number.
            int multiple = 100;
            if (req != null)
            {
                if (req.salesmaster?.oper_date != null)
                {
                    req.salesmaster.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            #region 会员支付核销优惠券
            // From here req, salesmaster and salespaydetail are read without null checks, so all
            // three are required on this path.
            if (req.salespaydetail.Any(u => u.pay_way == "U"))
            {
                var tempCost = Convert.ToInt32(req.salesmaster.sale_amt * multiple);
                var couponIdList = new List<ZTCoupon>();
                foreach (var t in req.salespaydetail.Where(u => u.pay_way == "U").ToList())
                {
                    tempCost -= Convert.ToInt32(t.pay_amt * multiple);
                    if (tempCost < 0)
                    {
                        tempCost = 0;
                    }
                    couponIdList.Add(new ZTCoupon()
                    {
                        couponId = Convert.ToInt32(t.trade_no),
                    });
                }
                var consumeCoupon = HttpRequestZT.CreateInstance().CyraViaConfirmConsumeCoupon(req.salesmaster.sheet_no,
                    req.salesmaster.userId, couponIdList,
                    req.salesmaster.branch_no, req.salesmaster.cashier_no, tempCost);
                // The consumption result only controls the log line; the flow continues either
                // way.
                if (consumeCoupon.Item1)
                {
                    var coupnId = consumeCoupon.Item2.coupon?.FirstOrDefault()?.couponId;
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:第二次写单请求:",
                        $" 核销优惠券成功，核销券号{coupnId}");
                }
            }
            #endregion
            ReduceApplyItemSubNosSplitForYsZy(req);
            // A sale without vip_no skips the remote upload: a ready-made tuple (true, "", null)
            // is used instead, so it passes the check below and the points fields end up as "0".
            var orderUploadResult = string.IsNullOrEmpty(req.salesmaster.vip_no) ? new Tuple<bool, string, UploadOrderRespose>(true, "", null) :
                HttpRequestZT.CreateInstance().CyraViaOrderUpload(req, req.salesmaster.sheet_no, req.salesmaster.userId,
                            req.salesmaster.cashier_no); //总台新后台传会员号码userId 
            // A failed upload returns ret "1" with the upload's message under ReturnEnum.timeOut
            // and writes nothing locally; coupons consumed above stay consumed.
            if (!orderUploadResult.Item1)
            {
                return Result(new ReturnModel<SsPrInsertPosSaleRe>().CommonResult1(ReturnEnum.timeOut).CommonResult2(new SsPrInsertPosSaleRe { ret = "1" }).CommonResult3(orderUploadResult.Item2)
                    .CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).CommonResult5(1));
            }
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:上传订单返回结果 线下写单:", " cyraViaOrderNo 2:" + req.salesmaster.sheet_no + " uploadOrderResult " + JsonConvert.SerializeObject(orderUploadResult) + " ");
            req.salesmaster.newJf = Convert.ToInt32(orderUploadResult.Item3?.integral);
            // Writes the local order with newJf already set from the upload; if the sheet already
            // has a stored result, that result comes back instead of a new run.
            var result1 = UploadSecondRequest(req);//补平台单据
            result1.Data.vip_no = req.salesmaster.vip_no;
            // Same points mapping as the charged path: values from the response when present, "0"
            // otherwise.
            if (orderUploadResult.Item3 != null)
            {
                result1.Data.new_jf = orderUploadResult.Item3.integral.ToString();
                result1.Data.total_jf = orderUploadResult.Item3.totalIntegral.ToString();
                result1.Data.deservedIntegral = orderUploadResult.Item3.deservedIntegral.ToString();
                result1.Data.overIntegralLimit = orderUploadResult.Item3.overIntegralLimit.ToString();
            }
            else
            {
                result1.Data.new_jf = "0";
                result1.Data.total_jf = "0";
                result1.Data.deservedIntegral = "0";
                result1.Data.overIntegralLimit = "0";
            }

            #endregion
            return Result(result1);
        }

        /// <summary>
        /// Entry for the first step of a two-step order: the split runs on the first-request shape
        /// and the sheet is only staged in the _bak tables; Process is not called.
        /// </summary>
        public Stream ZiZhuGouUpload1(PosTSalessFirstRequest req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.PosTSalessFirstRequest,req:", "ZiZhuGouUpload1:" + JsonConvert.SerializeObject(req) + " ");

            ReduceApplyItemSubNosSplitForYsZy(req);
            ReturnModel<SsPrInsertPosSaleRe> result = UploadFirstRequest(req);
            return Result(result);
        }

        /// <summary>
        /// 更新支付明细备份
        /// </summary>
        /// <param name="detailList"></param>
        public void UpdatePayssDetailBak(List<PosTPayssDetailRequest> detailList)
        {
            // Lines lacking either trade_no or sheet_no are skipped; each remaining line goes to
            // the data layer on its own, and an empty list does nothing.
            foreach (var item in detailList)
            {
                if (!string.IsNullOrEmpty(item.trade_no) && !string.IsNullOrEmpty(item.sheet_no))
                {
                    _SsPrInsertPosSaleRe_DAI.UpdatePayssDetailBak(item);
                }
            }
        }

        /// <summary>
        /// 二次写单请求(此方法会删除pos_t_saless_master、pos_t_saless_detail、pos_t_payss_detail表数据)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<SsPrInsertPosSaleRe> UploadSecondRequest(PosTSalessRequest req)
        {
            // A missing or whitespace sheet_no throws here, before the lock and the try, so this
            // exception reaches the caller instead of being folded into the result.
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>() { Data = new SsPrInsertPosSaleRe() };
            if (string.IsNullOrWhiteSpace(req?.salesmaster?.sheet_no))
            {
                throw new Exception("请求单号不能为空");
            }
            bool isTransportVipOrderToERPTimeOut = false;//是否是转单给erp超时导致失败
            // Computed before InsertTempTableSecondRequest, because that method rewrites "D"
            // pay_way values in place for several product codes and a later check could miss them;
            // surrounding spaces are ignored here.
            bool hasVipBalancePay = req?.salespaydetail?.Exists(x => x.pay_way?.Trim() == "D") == true;
            // Requests for one sheet are serialized on the lock object LockHelper returns for that
            // sheet number, so the stored-result check and the write below run as one step per
            // sheet.
            Monitor.Enter(LockHelper.GetLock(req?.salesmaster?.sheet_no));
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Upload,  Upload result:", "SsPrInsertPosSaleReRemote Upload,req:" + JsonConvert.SerializeObject(req));

                #region 判断写单状态
                // A result saved by SaveProcessResult means the sheet was processed before. A
                // stored ret "0" is returned as an error and any other ret as success with the
                // "already called" message; either way the stored flow_no, points and vip_no come
                // back and no table is touched.
                var orderResult = _SsPrInsertPosSaleRe_DAI.GetOrderResult(req?.salesmaster?.sheet_no);
                if (orderResult != null)
                {
                    if (orderResult.ret == "0")
                    {
                        return result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(new SsPrInsertPosSaleRe { flow_no = orderResult.flow_no, ret = orderResult.ret, msg = orderResult.msg, new_jf = orderResult.new_jf, total_jf = orderResult.total_jf, vip_no = orderResult.vip_no })
                        .CommonResult3(orderResult.msg)
                        .CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe", "GetList")
                        .CommonResult5("");
                    }
                    return result.SuccessResult1().SuccessResult2(new SsPrInsertPosSaleRe { flow_no = orderResult.flow_no, ret = orderResult.ret, msg = orderResult.msg, new_jf = orderResult.new_jf, total_jf = orderResult.total_jf, vip_no = orderResult.vip_no }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("接口已经调用成功，不能再次调用");
                }
                #endregion

                // Clears and rewrites the main tables for this sheet; this has to finish before
                // Process, which receives only the sheet number and works on what was written.
                InsertTempTableSecondRequest(req);
                // The flag is true only while Process runs, so the catch can tell a failure inside
                // Process from one in the inserts before it; only the former increments
                // TotalPushOrderToErpErrorCount.
                isTransportVipOrderToERPTimeOut = true;
                var tRes = _SsPrInsertPosSaleRe_DAI.Process(req.salesmaster.sheet_no);
                isTransportVipOrderToERPTimeOut = false;
                // Process returned, so the shared failure count is cleared.
                TotalPushOrderToErpErrorCount = 0;
                // Runs for every returned result, including ret "0", before the outcome is saved.
                _SsPrInsertPosSaleRe_DAI.UpdateOrderMasterBakUpFlag(req.salesmaster.sheet_no);
                // Saved before ret is inspected, so any later call for the same sheet hits the
                // stored-result check above whether this run succeeded or failed.
                SaveProcessResult(req, tRes);
                // Process reports failure by ret "0"; tRes is still returned as the data, under
                // the error category.
                if (tRes.ret == "0")
                {
                    return result.CommonResult1(ReturnEnum.SQLServerStoreLogicError).CommonResult2(tRes).CommonResult3(tRes.msg).CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe", "GetList").CommonResult5("");
                }
                return result.SuccessResult1().SuccessResult2(tRes).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "Upload").SuccessResult5(1);
            }
            catch (Exception ex)
            {
                // For orders with a "D" pay line, a message containing the Chinese word for
                // timeout or "timeout" is replaced by a fixed text telling the operator the member
                // payment went through and the order must not be settled again.
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                if (hasVipBalancePay)
                {
                    if (ex.Message.Contains("超时") || ex.Message.Contains("timeout"))
                    {
                        result.Message = "会员支付成功但转单超时，请稍后留意erp是否接收到此单，本单无需重新结算";
                    }
                }
                if (isTransportVipOrderToERPTimeOut)
                {
                    TotalPushOrderToErpErrorCount++;
                }
                return result;
            }
            finally
            {
                // Released on every exit, including the early returns from the stored-result
                // check; a null req or salesmaster has already thrown at the top, so this only
                // runs with a sheet number.
                Monitor.Exit(LockHelper.GetLock(req.salesmaster.sheet_no));
            }
        }

        /// <summary>
        /// 优先提交请求(此方法会删除pos_t_saless_master_bak、pos_t_saless_detail_bak、pos_t_payss_detail_bak表数据)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<SsPrInsertPosSaleRe> UploadFirstRequest(PosTSalessFirstRequest req)
        {
            // Here the lock is taken before the sheet-number check, and that check's exception is
            // caught below and returned as a result instead of propagating.
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>() { Data = new SsPrInsertPosSaleRe() };

            Monitor.Enter(LockHelper.GetLock(req?.salesmaster?.sheet_no));
            try
            {
                if (req == null || req.salesmaster?.sheet_no == null)
                {
                    throw new Exception("请求参数SheetNo不能为空");
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Upload,  UploadFirstRequest result:", "SsPrInsertPosSaleReRemote Upload,req:" + JsonConvert.SerializeObject(req));
                #region 判断是否可以写单
                // IsOrderProcessed1 decides whether the sheet may still be staged; if not, the
                // call succeeds with ret "1" and the "already called" message without touching any
                // table.
                if (_SsPrInsertPosSaleRe_DAI.IsOrderProcessed1(req?.salesmaster?.sheet_no))
                {
                    result.SuccessResult1().SuccessResult2(new SsPrInsertPosSaleRe { ret = "1" }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("接口已经调用成功，不能再次调用");
                    return result;
                }
                #endregion

                // Stages the order only: the _bak tables are rewritten for the sheet and nothing
                // is processed until a second request or RepairTheOrderThatAppFailedToCallXQ
                // replays it.
                InsertTempTableFirstRequest(req);

                return result.SuccessResult1().SuccessResult2(new SsPrInsertPosSaleRe { ret = "1" }).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "Upload").SuccessResult5(1);
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:老版零售开单", ex.Message);
                return result;
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.salesmaster.sheet_no));
            }
        }

        /// <summary>
        /// 小程序支付相关处理 MiniProgaramProcess
        /// </summary>
        /// <returns></returns>
        public bool MiniProgaramProcess(PosTSalessRequest req)
        {
            // The model is built only for the log lines; callers receive just true or false.
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>() { Data = new SsPrInsertPosSaleRe() };
            Monitor.Enter(LockHelper.GetLock(req.salesmaster.sheet_no));
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "MiniProgaramProcess,req:" + JsonConvert.SerializeObject(req));

                // The early false needs all three parts to be null; any one present lets the
                // method continue.
                if (req.salesdetail == null && req.salesmaster == null && req.salespaydetail == null)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "req.salesdetail == null && req.salesmaster == null && req.salespaydetail == null");

                    return false;
                }

                #region 判断是否可以写单

                // Uses IsOrderProcessed rather than the stored results UploadSecondRequest reads,
                // and an already processed sheet counts as success.
                if (_SsPrInsertPosSaleRe_DAI.IsOrderProcessed(req?.salesmaster?.sheet_no))
                {
                    result.SuccessResult1().SuccessResult2(new SsPrInsertPosSaleRe { }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("接口已经调用成功，不能再次调用");
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                    return true;
                }

                #endregion 判断是否可以写单

                // Same split, insert and Process order as UploadSecondRequest, but the outcome is
                // not saved through SaveProcessResult and UpdateOrderMasterBakUpFlag is not
                // called, so UploadSecondRequest's stored-result check will not see this run.
                ReduceApplyItemSubNosSplitForYsZy(req);

                InsertTempTableSecondRequest(req);

                var orderRes = _SsPrInsertPosSaleRe_DAI.Process(req.salesmaster.sheet_no);
                // Process reports failure by ret "0", which becomes false here.
                if (orderRes.ret == "0")
                {
                    result.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                     .CommonResult2(orderRes).CommonResult3(orderRes.msg)
                        .CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe", "MiniProgaramProcess")
                        .CommonResult5("");
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                    return false;
                }

                result.SuccessResult1().SuccessResult2(orderRes).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "MiniProgaramProcess").SuccessResult5(1);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the split, the inserts or Process becomes false; the caller
                // sees no detail beyond that.
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return false;
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.salesmaster.sheet_no));
            }
        }

        /// <summary>
        /// Same steps as MiniProgaramProcess, but the caller receives the full ReturnModel instead
        /// of a bool.
        /// </summary>
        public ReturnModel<SsPrInsertPosSaleRe> JDMiniProgaramProcess(PosTSalessRequest req)
        {
            ReturnModel<SsPrInsertPosSaleRe> result = new ReturnModel<SsPrInsertPosSaleRe>() { Data = new SsPrInsertPosSaleRe() };
            Monitor.Enter(LockHelper.GetLock(req.salesmaster.sheet_no));
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "MiniProgaramProcess,req:" + JsonConvert.SerializeObject(req));

                if (req.salesdetail == null && req.salesmaster == null && req.salespaydetail == null)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "req.salesdetail == null && req.salesmaster == null && req.salespaydetail == null");
                    // With all three parts null, the model goes back as first constructed, with an
                    // empty Data.
                    return result;
                }

                #region 判断是否可以写单

                if (_SsPrInsertPosSaleRe_DAI.IsOrderProcessed(req?.salesmaster?.sheet_no))
                {
                    result.SuccessResult1().SuccessResult2(new SsPrInsertPosSaleRe { }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("接口已经调用成功，不能再次调用");
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                    return result.SuccessResult1();
                }

                #endregion 判断是否可以写单

                ReduceApplyItemSubNosSplitForYsZy(req);

                InsertTempTableSecondRequest(req);

                var orderRes = _SsPrInsertPosSaleRe_DAI.Process(req.salesmaster.sheet_no);
                if (orderRes.ret == "0")
                {
                    result.CommonResult1(ReturnEnum.SQLServerStoreLogicError)
                     .CommonResult2(orderRes).CommonResult3(orderRes.msg)
                        .CommonResult4("JalvaRen.Middleware.Data.PDA.SsPrInsertPosSaleRe", "MiniProgaramProcess")
                        .CommonResult5("");
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                    return result;
                }

                result.SuccessResult1().SuccessResult2(orderRes).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "MiniProgaramProcess").SuccessResult5(1);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MiniProgaramProcess,  MiniProgaramProcess result:", "result：" + JsonConvert.SerializeObject(result));

                return result;
            }
            catch (Exception ex)
            {
                ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.salesmaster.sheet_no));
            }
        }

        /// <summary>
        /// 保存处理的返回结果
        /// </summary>
        /// <param name="req"></param>
        /// <param name="obj"></param>
        private void SaveProcessResult(PosTSalessRequest req, SsPrInsertPosSaleRe obj)
        {
            // Deleting first makes a rerun for the same sheet replace its stored outcome rather
            // than add a second one; UploadSecondRequest reads it back through GetOrderResult on
            // the next call.
            _SsPrInsertPosSaleRe_DAI.DeleteOrderResult(req.salesmaster.sheet_no);
            _SsPrInsertPosSaleRe_DAI.InsertOrderResult(new OrderResultResponse()
            {
                sheet_no = req.salesmaster.sheet_no,
                flow_no = obj.flow_no,
                vip_no = obj.vip_no,
                new_jf = obj.new_jf,
                total_jf = obj.total_jf,
                ret = obj.ret,
                msg = obj.msg,
            });
        }

        /// <summary>
        /// 清理并插入新的零售单二次请求单据内容
        /// </summary>
        /// <param name="req"></param>
        private void InsertTempTableSecondRequest(PosTSalessRequest req)
        {
            //清理pos_t_payss_detail、pos_t_saless_detail、pos_t_saless_master表的历史数据
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_saless_master");
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_saless_detail");
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_payss_detail");
            //重新插入新的数据
            SqlTransaction tran = null;
            // No transaction is opened: tran stays null for the master, detail and pay inserts,
            // and the three deletes above are separate calls. The master row goes in before its
            // lines.
            _SsPrInsertPosSaleRe_DAI.InsertPosTSalessMasterTrans(tran, req.salesmaster);
            // Each detail row goes through one of four insert methods chosen by product code:
            // codes 2, 27, 5 and 24 share one, 22 and 18 each have their own, and every other code
            // uses the default.
            if (req.salesdetail != null && req.salesdetail.Count > 0)
            {
                foreach (PosTSalessDetailRequest pss in req.salesdetail)
                {
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27"
                        || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTransForYsZy(tran, pss);
                    }
                    else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailYDTrans(tran, pss);
                    }
                    else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTransZT(tran, pss);
                    }
                    else
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTrans(tran, pss);
                    }
                }
            }
            if (req.salespaydetail != null && req.salespaydetail.Count > 0)
            {
                foreach (PosTPayssDetailRequest pss in req.salespaydetail)
                {
                    // pay_way is rewritten on the request object itself, so the caller's pay line
                    // shows the new code afterwards. "D" becomes "E" for product codes 29, 19, 21,
                    // 4 and 18 and "1b" for 22; other codes keep "D".
                    if (pss.pay_way == "D")
                    {
                        if (",29,19,21,4,18,".Contains($",{SystemSetConfigHelper.Current.SystemSetModel.Product.Code},"))
                        {
                            pss.pay_way = "E";
                        }
                        else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
                        {
                            pss.pay_way = "1b";
                        }
                    }
                    // "U" lines change only under product code 18: to "YY" when IsCyraVia is on
                    // and to "2" when it is off.
                    if (pss.pay_way == "U")
                    {
                        if (HttpRequestZT.IsCyraVia())
                        {
                            if (",18,".Contains($",{SystemSetConfigHelper.Current.SystemSetModel.Product.Code},"))
                            {
                                pss.pay_way = "YY";
                            }
                        }
                        else
                        {
                            if (",18,".Contains($",{SystemSetConfigHelper.Current.SystemSetModel.Product.Code},"))
                            {
                                pss.pay_way = "2";
                            }
                        }

                    }
                    _SsPrInsertPosSaleRe_DAI.InsertPosTPayssDetailTrans(tran, pss);
                }
            }
        }

        /// <summary>
        /// 清理并插入新的零售单优先提交数据
        /// </summary>
        /// <param name="req"></param>
        private void InsertTempTableFirstRequest(PosTSalessFirstRequest req)
        {
            //清理pos_t_payss_detail_bak、pos_t_saless_detail_bak、pos_t_saless_master_bak表的历史数据
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_saless_master_bak");
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_saless_detail_bak");
            _SsPrInsertPosSaleRe_DAI.Delete(req.salesmaster.sheet_no, "pos_t_payss_detail_bak");
            //重新插入新的数据
            SqlTransaction tran = null;
            // Same layout as InsertTempTableSecondRequest but against the _bak tables, with the xq
            // order type and number stored on the master; tran is again null.
            _SsPrInsertPosSaleRe_DAI.InsertPosTSalessMasterTrans1(tran, req.salesmaster, req.xq_ordertype, req.xq_orderno);
            if (req.salesdetail != null && req.salesdetail.Count > 0)
            {
                foreach (PosTSalessDetailRequest pss in req.salesdetail)
                {
                    // The detail insert is chosen by product code exactly as in the second
                    // request, using the _bak variants.
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27"
                        || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTrans1ForYsZy(tran, pss);
                    }
                    else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "22")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTrans1YD(tran, pss);
                    }
                    else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "18")
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTrans1ZT(tran, pss);
                    }
                    else
                    {
                        _SsPrInsertPosSaleRe_DAI.InsertPosTSalessDetailTrans1(tran, pss);
                    }
                }
            }

            if (req.salespaydetail != null && req.salespaydetail.Count > 0)
            {
                foreach (PosTPayssDetailRequest pss in req.salespaydetail)
                {
                    // Pay lines keep their original pay_way here; the repair methods later pick
                    // them by free_flag and pay_way before the second request rewrites any codes.
                    _SsPrInsertPosSaleRe_DAI.InsertPosTPayssDetailTrans1(tran, pss);
                }
            }
        }

        /// <summary>
        /// 获取退货单列表 退货处理
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetRefundGoodsLst(RefundGoodsRequest req)
        {
            ReturnModel<RefundGoodsDTO> result = new ReturnModel<RefundGoodsDTO>() { Data = new RefundGoodsDTO() };

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote GetRefundGoodsLst:", "SsPrInsertPosSaleReRemote GetRefundGoodsLst begin1:");
            // The empty model created above is replaced by the data layer's result; this method
            // only logs around that call.
            result = _SsPrInsertPosSaleRe_DAI.GetRefundGoodsLst(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote GetRefundGoodsLst:", "SsPrInsertPosSaleReRemote begin1 end:");

            return Result(result);
        }

        /// <summary>
        /// 修复APP端写单到享钱时失败的订单
        /// </summary>
        public void RepairTheOrderThatAppFailedToCallXQ(string MELROVANCustId, int CustId)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.RepairTheOrderThatAppFailedToCallXQ", $" 开始执行：");
            // With IsCyraVia on, the ZT variant handles the staged orders and the method returns
            // at once, so RepairTheOrderThatVipNotExists and RepairTransportVipOrderToERPTimeOut
            // below are not run on that path.
            if (HttpRequestZT.IsCyraVia())
            {
                RepairTheOrderThatAppFailedToCallXQZT(MELROVANCustId, CustId);
                return;
            }
            // Replays staged orders from the _bak tables; a null list ends the run, including the
            // two follow-up repairs.
            var masterBakResult = _SsPrInsertPosSaleRe_DAI.GetAllMasterBakData();
            if (masterBakResult == null)
            {
                return;
            }
            foreach (var masterBak in masterBakResult)
            {
                // A sheet whose main master row already has up_flag "1" is skipped; a missing main
                // row or any other flag lets it be retried.
                var tempMaster = _SsPrInsertPosSaleRe_DAI.GetMasterBySheetNo(masterBak.sheet_no);
                if (tempMaster != null)
                {
                    if (tempMaster?.up_flag == "1")
                    {
                        continue;
                    }
                }
                // Each sheet has its own try, so one failure is logged and the loop moves to the
                // next sheet.
                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.RepairTheOrderThatAppFailedToCallXQ", $" 开始处理单据:{masterBak.sheet_no}");
                    var detailBakList = _SsPrInsertPosSaleRe_DAI.GetDetailBakBySheetNo(masterBak.sheet_no);
                    var payDetailBakList = _SsPrInsertPosSaleRe_DAI.GetPayDetailBakBySheetNo(masterBak.sheet_no);
                    // The remote pay-info lookup is skipped when any stored pay line has a
                    // trade_no and a pay_way from the listed codes; those sheets are replayed with
                    // their stored lines.
                    var requestXQ = true;
                    if (payDetailBakList != null)
                    {
                        if (payDetailBakList.Any(u => !string.IsNullOrWhiteSpace(u.trade_no) && ",X1,X2,X3,X4,X8,X9,XA,XB,XF,XW,XC,XO,".Contains($",{u.pay_way},")))
                        {
                            requestXQ = false;
                        }
                    }
                    ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTPayssDetailReq> crossStoreResult = null;
                    if (requestXQ)
                    {
                        var crossStoreReq = new XQPayInfoReq
                        {
                            AppToXiangQianOrderNo = masterBak.xq_branch_login_number,
                            BranchNo = masterBak.branch_no,
                            CustId = CustId
                        };
                        // Asks for the payment details of the staged order using its
                        // xq_branch_login_number, branch and CustId.
                        crossStoreResult = GetXiangQianPayInfoDI.Instance.GetBossData3<XQPayInfoReq, JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTPayssDetailReq>(crossStoreReq, MELROVANCustId, masterBak.branch_no);
                        LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:MaPrInsertPosSaleReCore.RepairTheOrderThatAppFailedToCallXQ :", $"请求Req：{JsonConvert.SerializeObject(crossStoreReq)},调用享钱：Resp:{JsonConvert.SerializeObject(crossStoreResult)}");
                    }
                    // A lookup that is not Success with StatusNo "-100" and non-null Data leaves
                    // the sheet staged: after a one-second wait the loop moves on, and a later run
                    // tries it again.
                    if (requestXQ == true)
                    {
                        if (crossStoreResult != null && crossStoreResult.Success == true &&
                            crossStoreResult.StatusNo == "-100" && crossStoreResult.Data != null)
                        {
                        }
                        else
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                    }

                    // Only two pay lines are replayed: the first with free_flag "1" if there is
                    // one, and the first with free_flag "0", which is required; without it the
                    // sheet is skipped. Any other stored pay line is left out of the replay.
                    var temppayDetailBakList = new List<PosTPayssDetailRequest>();
                    var curPayItem = payDetailBakList?.Where(r => r.free_flag == "1")?.FirstOrDefault();
                    var vipPayItem = payDetailBakList?.Where(r => r.free_flag == "0")?.FirstOrDefault();
                    if (vipPayItem == null)
                    {
                        continue;
                    }
                    if (curPayItem != null)
                    {
                        temppayDetailBakList.Add(curPayItem);
                    }
                    // After a successful lookup, the free_flag "0" line takes its amounts, pay_way
                    // and trade_no from the remote data.
                    if (requestXQ)
                    {
                        vipPayItem.PlatformDiscountAmount = crossStoreResult.Data.PlatformDiscountAmount;
                        vipPayItem.ShopDiscountAmount = crossStoreResult.Data.ShopDiscountAmount;
                        vipPayItem.UserAmount = crossStoreResult.Data.UserAmount;
                        vipPayItem.pay_way = crossStoreResult.Data?.PayWay;
                        vipPayItem.trade_no = crossStoreResult.Data?.TradeNo;
                        vipPayItem.pay_amt = crossStoreResult.Data.PayAmt;
                    }
                    temppayDetailBakList.Add(vipPayItem);
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MaPrInsertPosSaleReCore.InsertRealSale begin:", "temppayDetailBakList:" + JsonConvert.SerializeObject(temppayDetailBakList));
                    // Same points totals as in ZiZhuGouUpload, taken from the stored detail lines;
                    // when the points call is not accepted, the sheet is logged and skipped, so it
                    // stays staged for the next run.
                    if (!string.IsNullOrEmpty(masterBak?.vip_no) && SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5"
                        || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
                    {
                        decimal sumdeduct_jf = 0;
                        decimal sumsale_amt = 0;
                        detailBakList?.ForEach(x =>
                        {
                            if (x.deduct_jf > 0)
                            {
                                sumdeduct_jf += x.deduct_jf ?? 0;
                                sumsale_amt = x.sale_price * x.sale_qty ?? 0;
                            }
                        });
                        if (sumdeduct_jf > 0)
                        {
                            var returnModel = AbsInsertVipCostDI.Create().ToInsertVipCost(new VipPayInfoRequest
                            {
                                CardNo = masterBak?.vip_no,
                                BranchNo = masterBak?.branch_no,
                                CashierNo = masterBak?.cashier_no,
                                PayAmt = 0,
                                OrderNo = masterBak?.sheet_no,
                                sale_amt = sumsale_amt,
                                deduct_jf = sumdeduct_jf
                            });
                            if (returnModel.Success && returnModel.StatusNo == "-100")
                            {
                            }
                            else
                            {
                                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MaPrInsertPosSaleReCore.扣积分异常:", "Message:" + returnModel.Message);
                                continue;
                            }
                        }
                    }
                    // Replays through UploadSecondRequest, which rewrites the main tables and runs
                    // Process under the sheet lock; its result is not inspected here, and a sheet
                    // it already processed just returns the stored result. userId is not set on
                    // this path.
                    UploadSecondRequest(new PosTSalessRequest
                    {
                        salesmaster = new PosTSalessMasterRequest
                        {
                            branch_no = masterBak.branch_no,
                            cashier_no = masterBak.cashier_no,
                            cash_no = masterBak.cash_no,
                            memo = masterBak.memo,
                            oper_date = masterBak.oper_date,
                            sale_amt = masterBak.sale_amt,
                            sale_way = masterBak.sale_way,
                            sheet_no = masterBak.sheet_no,
                            source_sheetno = masterBak.source_sheetno,
                            up_flag = masterBak.up_flag,
                            vip_no = masterBak.vip_no,
                        },
                        salesdetail = detailBakList,
                        salespaydetail = temppayDetailBakList
                    });
                    // Waits one second after each replayed sheet before moving to the next.
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MaPrInsertPosSaleReCore.Process", "错误：" + ex.StackTrace + ex.Message);
                }
            }

            // Both follow-up repairs run after the staged orders, in this order, on every run that
            // does not take the ZT branch and finds a non-null staged list.
            RepairTheOrderThatVipNotExists();
            RepairTransportVipOrderToERPTimeOut();
        }

        /// <summary>
        /// 处理会员支付等接口因为用户不存在导致失败的订单
        /// </summary>
        public void RepairTheOrderThatVipNotExists()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RepairTheOrderThatVipNotExists", $" 开始执行：");
            // The data layer chooses the sheets. Each is reprocessed from rows already in the main
            // tables, since nothing is inserted here, and its outcome replaces the stored result
            // the way SaveProcessResult does; no sheet lock is taken and the backup up_flag is not
            // updated.
            var sheetNoList = _SsPrInsertPosSaleRe_DAI.GetFailOrderForVipNotExists();
            if (sheetNoList == null)
            {
                return;
            }
            foreach (var sheetNo in sheetNoList)
            {
                // A failing sheet is logged and the next one is tried; a one-second pause follows
                // each sheet that processed without an exception.
                try
                {
                    var tRes = _SsPrInsertPosSaleRe_DAI.Process(sheetNo.SheetNo);
                    _SsPrInsertPosSaleRe_DAI.DeleteOrderResult(sheetNo.SheetNo);
                    _SsPrInsertPosSaleRe_DAI.InsertOrderResult(new OrderResultResponse()
                    {
                        sheet_no = sheetNo.SheetNo,
                        flow_no = tRes.flow_no,
                        vip_no = tRes.vip_no,
                        new_jf = tRes.new_jf,
                        total_jf = tRes.total_jf,
                        ret = tRes.ret,
                        msg = tRes.msg,
                    });
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RepairTheOrderThatVipNotExists", $"错误：" + ex.StackTrace + ex.Message);
                }
            }
        }
        /// <summary>
        /// 处理会员支付因为转单ERP超时接口失败的订单
        /// </summary>
        public void RepairTransportVipOrderToERPTimeOut()
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RepairTransportVipOrderToERPTimeOut", $" 开始执行：");
            // Same replay as RepairTheOrderThatVipNotExists, over the sheets
            // GetTransportVipOrderToERPFail returns, with the same per-sheet catch and one-second
            // pause.
            var sheetNoList = _SsPrInsertPosSaleRe_DAI.GetTransportVipOrderToERPFail();
            if (sheetNoList == null)
            {
                return;
            }
            foreach (var sheetNo in sheetNoList)
            {
                try
                {
                    var tRes = _SsPrInsertPosSaleRe_DAI.Process(sheetNo.SheetNo);
                    _SsPrInsertPosSaleRe_DAI.DeleteOrderResult(sheetNo.SheetNo);
                    _SsPrInsertPosSaleRe_DAI.InsertOrderResult(new OrderResultResponse()
                    {
                        sheet_no = sheetNo.SheetNo,
                        flow_no = tRes.flow_no,
                        vip_no = tRes.vip_no,
                        new_jf = tRes.new_jf,
                        total_jf = tRes.total_jf,
                        ret = tRes.ret,
                        msg = tRes.msg,
                    });
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:RepairTransportVipOrderToERPTimeOut", $"错误：" + ex.StackTrace + ex.Message);
                }
            }
        }
        private void RepairTheOrderThatAppFailedToCallXQZT(string MELROVANCustId, int CustId)
        {
            // Same selection and lookup as RepairTheOrderThatAppFailedToCallXQ, with three
            // differences: every "U" coupon line is kept and sent for consumption, the member line
            // may not be a "U" line, and the order is uploaded remotely before the local write. No
            // points call is made here.
            int multiple = 100;
            var masterBakResult = _SsPrInsertPosSaleRe_DAI.GetAllMasterBakData();
            if (masterBakResult == null)
            {
                return;
            }
            foreach (var masterBak in masterBakResult)
            {
                var tempMaster = _SsPrInsertPosSaleRe_DAI.GetMasterBySheetNo(masterBak.sheet_no);
                if (tempMaster != null)
                {
                    if (tempMaster?.up_flag == "1")
                    {
                        continue;
                    }
                }
                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:SsPrInsertPosSaleReRemote.RepairTheOrderThatAppFailedToCallXQ", $" 开始处理单据:{masterBak.sheet_no}");
                    var detailBakList = _SsPrInsertPosSaleRe_DAI.GetDetailBakBySheetNo(masterBak.sheet_no);
                    var payDetailBakList = _SsPrInsertPosSaleRe_DAI.GetPayDetailBakBySheetNo(masterBak.sheet_no);
                    var requestXQ = true;
                    if (payDetailBakList != null)
                    {
                        if (payDetailBakList.Any(u => !string.IsNullOrWhiteSpace(u.trade_no) && ",X1,X2,X3,X4,X8,X9,XA,XB,XF,XW,XC,XO,".Contains($",{u.pay_way},")))
                        {
                            requestXQ = false;
                        }
                    }
                    ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTPayssDetailReq> crossStoreResult = null;
                    if (requestXQ)
                    {
                        var crossStoreReq = new XQPayInfoReq
                        {
                            AppToXiangQianOrderNo = masterBak.xq_branch_login_number,
                            BranchNo = masterBak.branch_no,
                            CustId = CustId
                        };
                        crossStoreResult = GetXiangQianPayInfoDI.Instance.GetBossData3<XQPayInfoReq, JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTPayssDetailReq>(crossStoreReq, MELROVANCustId, masterBak.branch_no);
                        LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:MaPrInsertPosSaleReCore.RepairTheOrderThatAppFailedToCallXQ :", $"请求Req：{JsonConvert.SerializeObject(crossStoreReq)},调用享钱：Resp:{JsonConvert.SerializeObject(crossStoreResult)}");
                    }
                    if (requestXQ == true)
                    {
                        if (crossStoreResult != null && crossStoreResult.Success == true &&
                            crossStoreResult.StatusNo == "-100" && crossStoreResult.Data != null)
                        {
                        }
                        else
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                    }
                    LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:MaPrInsertPosSaleReCore.RepairTheOrderThatAppFailedToCallXQ :",
                          $"请求  requestXQ：{requestXQ},调用享钱：Resp:{JsonConvert.SerializeObject(crossStoreResult)}");

                    var temppayDetailBakList = new List<PosTPayssDetailRequest>();
                    // Coupon lines go first in the replay list, followed by the free_flag "1" line
                    // if any and the member line.
                    foreach (var tempPay in payDetailBakList.Where(u => u.pay_way == "U").ToList())
                    {
                        temppayDetailBakList.Add(tempPay);
                    }
                    var curPayItem = payDetailBakList?.Where(r => r.free_flag == "1")?.FirstOrDefault();
                    // Excluding "U" keeps a coupon line from being chosen as the member line,
                    // since coupon lines are already in the list above.
                    var vipPayItem = payDetailBakList?.Where(r => r.free_flag == "0" && r.pay_way != "U")?.FirstOrDefault();
                    if (vipPayItem == null)
                    {
                        continue;
                    }
                    if (curPayItem != null)
                    {
                        temppayDetailBakList.Add(curPayItem);
                    }
                    if (requestXQ)
                    {
                        vipPayItem.PlatformDiscountAmount = crossStoreResult.Data.PlatformDiscountAmount;
                        vipPayItem.ShopDiscountAmount = crossStoreResult.Data.ShopDiscountAmount;
                        vipPayItem.UserAmount = crossStoreResult.Data.UserAmount;
                        vipPayItem.pay_way = crossStoreResult.Data?.PayWay;
                        vipPayItem.trade_no = crossStoreResult.Data?.TradeNo;
                        vipPayItem.pay_amt = crossStoreResult.Data.PayAmt;
                    }
                    temppayDetailBakList.Add(vipPayItem);
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MaPrInsertPosSaleReCore.InsertRealSale begin:", "temppayDetailBakList:" + JsonConvert.SerializeObject(temppayDetailBakList));

                    // userId is set to vip_no, and the coupon and upload calls below pass it as
                    // the member.
                    var req = new PosTSalessRequest
                    {
                        salesmaster = new PosTSalessMasterRequest
                        {
                            branch_no = masterBak.branch_no,
                            cashier_no = masterBak.cashier_no,
                            cash_no = masterBak.cash_no,
                            memo = masterBak.memo,
                            oper_date = masterBak.oper_date,
                            sale_amt = masterBak.sale_amt,
                            sale_way = masterBak.sale_way,
                            sheet_no = masterBak.sheet_no,
                            source_sheetno = masterBak.source_sheetno,
                            up_flag = masterBak.up_flag,
                            vip_no = masterBak.vip_no,
                            userId = masterBak.vip_no
                        },
                        salesdetail = detailBakList,
                        salespaydetail = temppayDetailBakList
                    };
                    #region 会员支付核销优惠券
                    if (req.salespaydetail != null)
                    {
                        if (req.salespaydetail.Any(u => u.pay_way == "U"))
                        {
                            // Same hundredths arithmetic as the live ZT paths, with the remainder
                            // clamped at zero; the result of consumption is not read.
                            var tempCost = Convert.ToInt32(req.salesmaster.sale_amt * multiple);
                            var couponIdList = new List<ZTCoupon>();
                            foreach (var t in req.salespaydetail.Where(u => u.pay_way == "U").ToList())
                            {
                                tempCost -= Convert.ToInt32(t.pay_amt * multiple);
                                if (tempCost < 0)
                                {
                                    tempCost = 0;
                                }
                                couponIdList.Add(new ZTCoupon()
                                {
                                    couponId = Convert.ToInt32(t.trade_no),
                                });
                            }
                            HttpRequestZT.CreateInstance().CyraViaConfirmConsumeCoupon(req.salesmaster.sheet_no,
                                req.salesmaster.userId, couponIdList,
                                req.salesmaster.branch_no, req.salesmaster.cashier_no, tempCost);
                        }
                    }
                    #endregion
                    ReduceApplyItemSubNosSplitForYsZy(req);
                    // An empty vip_no skips the upload with a ready-made tuple (true, "", null),
                    // as in ZiZhuGouUploadZT.
                    var orderUploadResult = string.IsNullOrEmpty(req.salesmaster.vip_no) ? new Tuple<bool, string, UploadOrderRespose>(true, "", null) :
                        HttpRequestZT.CreateInstance().CyraViaOrderUpload(req, req.salesmaster.sheet_no, req.salesmaster.userId, req.salesmaster.cashier_no); //总台新后台传会员号码userId   
                    // A failed upload returns from the whole method, so the remaining staged
                    // sheets wait for the next run.
                    if (!orderUploadResult.Item1)
                    {
                        return;
                    }

                    req.salesmaster.newJf = Convert.ToInt32(orderUploadResult.Item3?.integral);
                    req.salesmaster.userId = req.salesmaster.userId;
                    // The local write comes last, after coupons and upload; its result is not
                    // inspected.
                    UploadSecondRequest(req);
                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:MaPrInsertPosSaleReCore.Process", "错误：" + ex.StackTrace + ex.Message);
                }
            }
        }
        #region 函数区

        /// <summary>
        /// 扣减分摊明细
        /// </summary>
        /// <param name="req"></param>
        private void ReduceApplyItemSubNosSplitForYsZy(PosTSalessRequest req)
        {
            // Spreads one payment's amount over detail lines by writing deduct_amt, and does
            // nothing for product codes other than 2, 27, 5 and 24. Codes 2 and 27 use the first
            // "T" pay line and codes 5 and 24 the first "W" line; a line whose amount is null or
            // not above zero is ignored.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27")
            {
                //整单分摊
                var pay = req.salespaydetail?.FirstOrDefault(x => x.pay_way == "T");
                if (pay != null)
                {
                    if (pay.pay_amt > 0)
                    {
                        bool isReduceApplyItemSubNosError = false;
                        var reduceApplyItemSubNos = new List<Tuple<string, string, decimal>>();
                        // ReduceApplyItemSubNos holds ';'-separated entries of three '|'-separated
                        // parts: the second is a comma-separated list of item_subno values and the
                        // third a decimal amount. Empty entries are skipped. A wrong part count or
                        // unparsable amount flags an error and stops parsing, and so does a total
                        // that differs from pay_amt: "x|A,B|6;y|C|4" passes for pay_amt 10 but not
                        // for 12.
                        if (!string.IsNullOrEmpty(pay.ReduceApplyItemSubNos))
                        {
                            decimal sumAmt = 0;
                            foreach (var tempReduceApplyItemSubNos in pay.ReduceApplyItemSubNos.Split(';'))
                            {
                                if (!string.IsNullOrEmpty(tempReduceApplyItemSubNos))
                                {
                                    var spReduceApplyItemSubNos = tempReduceApplyItemSubNos.Split('|');
                                    if (spReduceApplyItemSubNos.Length != 3)
                                    {
                                        isReduceApplyItemSubNosError = true;
                                        break;
                                    }
                                    decimal tReduceApplyItemSubNosAmt = 0;
                                    if (!decimal.TryParse(spReduceApplyItemSubNos[2], out tReduceApplyItemSubNosAmt))
                                    {
                                        isReduceApplyItemSubNosError = true;
                                        break;
                                    }
                                    sumAmt += tReduceApplyItemSubNosAmt;
                                    reduceApplyItemSubNos.Add(new Tuple<string, string, decimal>(spReduceApplyItemSubNos[0], spReduceApplyItemSubNos[1], tReduceApplyItemSubNosAmt));
                                }
                            }
                            if (sumAmt != (pay.pay_amt ?? 0))
                            {
                                isReduceApplyItemSubNosError = true;
                            }
                        }
                        // Fallback when the list is empty or invalid: the whole pay_amt is spread
                        // over every detail line in proportion to sale_amt, overwriting
                        // deduct_amt. Every line but the last gets its share rounded to two
                        // decimals and the last gets what remains, so the shares add up to
                        // pay_amt; 10 over lines of 1, 1 and 1 gives 3.33, 3.33 and 3.34.
                        if (isReduceApplyItemSubNosError || string.IsNullOrEmpty(pay.ReduceApplyItemSubNos))
                        {
                            decimal? ReduceAmt = 0;
                            var item = new List<PosTSalessDetailRequest>();
                            if (req.salesdetail != null)
                            {
                                foreach (var qls in req.salesdetail)
                                {
                                    ReduceAmt += qls.sale_amt;
                                    item.Add(qls);
                                }
                            }
                            // With a detail total of zero or less, nothing is assigned; the method
                            // still logs and returns.
                            if (ReduceAmt > 0)
                            {
                                decimal? ls_amt = pay.pay_amt;
                                for (int i = 0; i < item.Count; i++)
                                {
                                    if (i == item.Count - 1)
                                    {
                                        item[i].deduct_amt = ls_amt;
                                    }
                                    else
                                    {
                                        item[i].deduct_amt = Convert.ToDecimal(((pay.pay_amt * item[i].sale_amt / ReduceAmt) ?? 0).ToString("f2"));
                                        ls_amt = (ls_amt) - (item[i].deduct_amt);
                                    }
                                }
                            }
                            // Logged for both the empty and the invalid case before returning, so
                            // the per-entry split below never runs after a fallback.
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ReduceApplyItemSubNosSplitForYsZy", $" 分摊异常状态:Amt:{pay.pay_amt}ReduceApplyItemSubNos:{pay.ReduceApplyItemSubNos}");
                            return;
                        }

                        // Valid list: each entry is spread only over lines whose item_subno
                        // appears in its second part, matched as whole comma-separated values.
                        // Shares are added to any deduct_amt already on a line, so a line named in
                        // two entries collects both. "x|A,B|6;y|C|4" with A 20, B 40 and C 10
                        // gives A 2.00, B the remaining 4.00 and C 4.00.
                        foreach (var item in reduceApplyItemSubNos)
                        {
                            decimal? ReduceAmt = 0;
                            var item1 = new List<PosTSalessDetailRequest>();
                            if (req.salesdetail != null)
                            {
                                foreach (var qls in req.salesdetail)
                                {
                                    if (("," + item.Item2 + ",").Contains("," + qls.item_subno + ","))
                                    {
                                        ReduceAmt += qls.sale_amt;
                                        item1.Add(qls);
                                    }
                                }
                            }
                            // An entry whose matched lines total zero or less, or that matches no
                            // line, assigns nothing, so its amount is placed on no line.
                            if (ReduceAmt > 0)
                            {
                                decimal? ls_amt = item.Item3;
                                for (int i = 0; i < item1.Count; i++)
                                {
                                    if (i == item1.Count - 1)
                                    {
                                        item1[i].deduct_amt = (item1[i].deduct_amt ?? 0) + ls_amt;
                                    }
                                    else
                                    {
                                        var hx = item.Item3 * item1[i].sale_amt;
                                        var tDeductAmt = Convert.ToDecimal(((hx / ReduceAmt) ?? 0).ToString("f2"));
                                        item1[i].deduct_amt = (item1[i].deduct_amt ?? 0) + tDeductAmt;
                                        ls_amt = (ls_amt) - tDeductAmt;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
            {
                //商品分摊
                var pay = req.salespaydetail?.FirstOrDefault(x => x.pay_way == "W");
                // Codes 5 and 24: the first "W" line's amount goes to the lines named in its
                // ReduceApplyItemSubNos (whole-value match), or to every line when that is empty,
                // with the same rounding and last-line remainder, overwriting deduct_amt. pay_amt
                // 9 over A 30 and B 60 gives 3.00 and 6.00.
                if (pay != null)
                {
                    if (pay.pay_amt > 0)
                    {
                        decimal? ReduceAmt = 0;
                        var item = new List<PosTSalessDetailRequest>();
                        if (req.salesdetail != null)
                        {
                            foreach (var qls in req.salesdetail)
                            {
                                if (string.IsNullOrEmpty(pay.ReduceApplyItemSubNos) || ("," + pay.ReduceApplyItemSubNos + ",").Contains("," + qls.item_subno + ","))
                                {
                                    ReduceAmt += qls.sale_amt;
                                    item.Add(qls);
                                }
                            }
                        }
                        if (ReduceAmt > 0)
                        {
                            decimal? ls_amt = pay.pay_amt;
                            for (int i = 0; i < item.Count; i++)
                            {
                                if (i == item.Count - 1)
                                {
                                    item[i].deduct_amt = ls_amt;
                                }
                                else
                                {
                                    item[i].deduct_amt = Convert.ToDecimal(((pay.pay_amt * item[i].sale_amt / ReduceAmt) ?? 0).ToString("f2"));
                                    ls_amt = (ls_amt) - (item[i].deduct_amt);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same splitting rules for the first-request shape, so rows staged in the _bak tables
        /// carry the same deduct_amt values a direct second request would produce.
        /// </summary>
        private void ReduceApplyItemSubNosSplitForYsZy(PosTSalessFirstRequest req)
        {
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27")
            {
                //整单分摊
                var pay = req.salespaydetail?.FirstOrDefault(x => x.pay_way == "T");
                if (pay != null)
                {
                    if (pay.pay_amt > 0)
                    {
                        bool isReduceApplyItemSubNosError = false;
                        var reduceApplyItemSubNos = new List<Tuple<string, string, decimal>>();
                        // Parsing is identical to the other overload: the part count, a parsable
                        // amount and a total equal to pay_amt are all required for the per-entry
                        // split.
                        if (!string.IsNullOrEmpty(pay.ReduceApplyItemSubNos))
                        {
                            decimal sumAmt = 0;
                            foreach (var tempReduceApplyItemSubNos in pay.ReduceApplyItemSubNos.Split(';'))
                            {
                                if (!string.IsNullOrEmpty(tempReduceApplyItemSubNos))
                                {
                                    var spReduceApplyItemSubNos = tempReduceApplyItemSubNos.Split('|');
                                    if (spReduceApplyItemSubNos.Length != 3)
                                    {
                                        isReduceApplyItemSubNosError = true;
                                        break;
                                    }
                                    decimal tReduceApplyItemSubNosAmt = 0;
                                    if (!decimal.TryParse(spReduceApplyItemSubNos[2], out tReduceApplyItemSubNosAmt))
                                    {
                                        isReduceApplyItemSubNosError = true;
                                        break;
                                    }
                                    sumAmt += tReduceApplyItemSubNosAmt;
                                    reduceApplyItemSubNos.Add(new Tuple<string, string, decimal>(spReduceApplyItemSubNos[0], spReduceApplyItemSubNos[1], tReduceApplyItemSubNosAmt));
                                }
                            }
                            if (sumAmt != (pay.pay_amt ?? 0))
                            {
                                isReduceApplyItemSubNosError = true;
                            }
                        }
                        // Proportional fallback over all lines, two-decimal shares with the
                        // remainder on the last line, then log and return.
                        if (isReduceApplyItemSubNosError || string.IsNullOrEmpty(pay.ReduceApplyItemSubNos))
                        {
                            decimal? ReduceAmt = 0;
                            var item = new List<PosTSalessDetailRequest>();
                            if (req.salesdetail != null)
                            {
                                foreach (var qls in req.salesdetail)
                                {
                                    ReduceAmt += qls.sale_amt;
                                    item.Add(qls);
                                }
                            }
                            if (ReduceAmt > 0)
                            {
                                decimal? ls_amt = pay.pay_amt;
                                for (int i = 0; i < item.Count; i++)
                                {
                                    if (i == item.Count - 1)
                                    {
                                        item[i].deduct_amt = ls_amt;
                                    }
                                    else
                                    {
                                        item[i].deduct_amt = Convert.ToDecimal(((pay.pay_amt * item[i].sale_amt / ReduceAmt) ?? 0).ToString("f2"));
                                        ls_amt = (ls_amt) - (item[i].deduct_amt);
                                    }
                                }
                            }
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:ReduceApplyItemSubNosSplitForYsZy", $" 分摊异常状态:Amt:{pay.pay_amt}ReduceApplyItemSubNos:{pay.ReduceApplyItemSubNos}");
                            return;
                        }

                        // Per-entry split: shares are added onto existing deduct_amt, so a line
                        // named by several entries accumulates them.
                        foreach (var item in reduceApplyItemSubNos)
                        {
                            decimal? ReduceAmt = 0;
                            var item1 = new List<PosTSalessDetailRequest>();
                            if (req.salesdetail != null)
                            {
                                foreach (var qls in req.salesdetail)
                                {
                                    if (("," + item.Item2 + ",").Contains("," + qls.item_subno + ","))
                                    {
                                        ReduceAmt += qls.sale_amt;
                                        item1.Add(qls);
                                    }
                                }
                            }
                            if (ReduceAmt > 0)
                            {
                                decimal? ls_amt = item.Item3;
                                for (int i = 0; i < item1.Count; i++)
                                {
                                    if (i == item1.Count - 1)
                                    {
                                        item1[i].deduct_amt = (item1[i].deduct_amt ?? 0) + ls_amt;
                                    }
                                    else
                                    {
                                        var hx = item.Item3 * item1[i].sale_amt;
                                        var tDeductAmt = Convert.ToDecimal(((hx / ReduceAmt) ?? 0).ToString("f2"));
                                        item1[i].deduct_amt = (item1[i].deduct_amt ?? 0) + tDeductAmt;
                                        ls_amt = (ls_amt) - tDeductAmt;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "5" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "24")
            {
                //商品分摊
                var pay = req.salespaydetail?.FirstOrDefault(x => x.pay_way == "W");
                // "W" split for codes 5 and 24, identical to the other overload: named lines or
                // all lines, overwriting deduct_amt.
                if (pay != null)
                {
                    if (pay.pay_amt > 0)
                    {
                        decimal? ReduceAmt = 0;
                        var item = new List<PosTSalessDetailRequest>();
                        if (req.salesdetail != null)
                        {
                            foreach (var qls in req.salesdetail)
                            {
                                if (string.IsNullOrEmpty(pay.ReduceApplyItemSubNos) || ("," + pay.ReduceApplyItemSubNos + ",").Contains("," + qls.item_subno + ","))
                                {
                                    ReduceAmt += qls.sale_amt;
                                    item.Add(qls);
                                }
                            }
                        }
                        if (ReduceAmt > 0)
                        {
                            decimal? ls_amt = pay.pay_amt;
                            for (int i = 0; i < item.Count; i++)
                            {
                                if (i == item.Count - 1)
                                {
                                    item[i].deduct_amt = ls_amt;
                                }
                                else
                                {
                                    item[i].deduct_amt = Convert.ToDecimal(((pay.pay_amt * item[i].sale_amt / ReduceAmt) ?? 0).ToString("f2"));
                                    ls_amt = (ls_amt) - (item[i].deduct_amt);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
