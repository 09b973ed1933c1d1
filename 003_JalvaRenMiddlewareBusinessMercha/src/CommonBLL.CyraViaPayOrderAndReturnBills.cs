/*
 * Saves a sales receipt for a member or non-member sale, and serves the read and write endpoints
 * for return bills, ticket payments and ticket bills. PayOrder2ZT handles a member sale in a fixed
 * order. It checks for a stored result for the sheet, pre-pays the card lines, submits them and
 * consumes coupons through CyraViaConsumeCoupon. It then uploads the order and rewrites the
 * receipt tables through SaleReDI. Each step's outcome for a sheet is kept with
 * DeleteOrderResult/InsertOrderResult, so a repeated call returns the stored answer. The other
 * methods fetch or insert through a per-customer data object and wrap the result in a ReturnModel.
 */
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 公用业务层
    /// </summary>
    public partial class CommonBLL
    {
        #region 导购 [新增销售单写单 车销写单 pda写单 当面付写单 收银app写单 集团商城写单 微商城写单 微信写单]
        #region 中台版

        /// <summary>
        /// Turns a sale request into a saved receipt and returns flow number and points. Every
        /// failure is reported as a Fail result and nothing is thrown: -16 for rejected input or a
        /// rejected step, -9 for a failed submit or an exception.
        /// </summary>
        private JalvaRen.Middleware.REST.Util.ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp> PayOrder2ZT(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrVipCostAndPayReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp>();

            try
            {
                /* 生成小票 中台版 写单 */


                #region 会员卡扣减
                var vipNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo;

                // The sheet number keys everything below: the stored result, the card pre-pay
                // calls, the coupon call and the receipt tables.
                var sheetNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo;
                if (string.IsNullOrEmpty(sheetNo))
                {
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), "SheetNo参数不能为空", null);
                }
                // The data object is created from the request's customer id, so all reads and
                // deletes below go to that customer's store.
                var saleReDI = JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.AbsSaleReDI.Create(req.MELROVANCustId);
                var saleMaster = req.MaPrInsertPosSaleModel.SalesMaster;
                // Card pre-pay, submit and the stored-result check run only when the master has a
                // member number. A non-member sale goes straight to coupon consumption and the
                // local write.
                if (!string.IsNullOrWhiteSpace(vipNo))//中台版的会员
                {
                    // If a result was already stored for this sheet, it is returned and no card is
                    // charged again. That includes a failed submit stored further down.
                    var resp = saleReDI.GetOrderResult(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo);//查询本地表 如果有数据不往下走 返回数据 挡一下客户端刷新接口
                    if (resp != null)
                    {
                        var r = new JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp
                        {
                            FlowNo = resp.FlowNo,
                            Ret = resp.Ret,
                            Msg = resp.Msg,
                            NewJf = resp.NewJf,
                            TotalJf = resp.TotalJf,
                            VipNo = resp.VipNo
                        };
                        // A stored Ret of "0" is sent back as Fail -16 with the stored message.
                        // Any other stored Ret is sent back as Success with the "already called"
                        // text.
                        if (resp.Ret == "0")
                            return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), resp.Msg, r);

                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, r, 1, 0, "接口已经调用成功，不能再次调用");
                    }



                    //1、不允许会员卡（手机号是空 以及cardsource=2前台标识是积分卡） 和 积分支付不允许作为支付方式同时出现在一笔销售单中
                    if (req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Equals("积分支付")))
                    {
                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), "中台版的会员未对接积分支付", null);
                    }

                    #region 支付更换调用次序「包括储值卡 会员卡支付 礼品卡 优惠券等额外支付 只要核销失败 都会返回失败 且没有写DB」

                    // Sum in fen of every positive card line, whether shop card or member card. It
                    // only decides whether the submit step runs.
                    var vipPayMoney = 0;//储值卡&核销 支付总金额

                    // Selects lines whose pay name contains "会员卡". Their index i is passed to each
                    // pre-pay call as a string, and the refund task reuses the same index k.
                    var vipPayDetails = req.MaPrInsertPosSaleModel.SalesPayDetail?.Where(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Contains("会员卡"))?.ToList();
                    if (vipPayDetails != null && vipPayDetails.Count > 0)
                    {
                        for (int i = 0; i < vipPayDetails.Count; i++)
                        {
                            var item = vipPayDetails[i];
                            if (item != null && item.PayAmt > 0)
                            {
                                // Converts yuan to fen by multiplying by 100 and casting to int.
                                // For example, 12.50 becomes 1250, and that amount goes both into
                                // the total and to the pre-pay call.
                                var amt = (int)(item.PayAmt * 100);//转化成分
                                vipPayMoney += amt;//计数

                                //1中台购物卡支付
                                if (item.CardSource == "1")
                                {
                                    // A line with CardSource "1" is pre-paid as a shop card. The
                                    // first rejected line ends the method with Fail -16, and no
                                    // refund is started for lines already pre-paid.
                                    var shopCard = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaEntityShopCardPrePay(item.vip_no, item.userId, amt, sheetNo, saleMaster.BranchNo, saleMaster.CashierNo, i.ToString());
                                    if (!shopCard.Item1)
                                    {
                                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), "购物卡" + item.vip_no + "支付失败:" + shopCard.Item2, null);
                                    }
                                    continue;//1.1购物卡支付方式 储值卡核销 到此结束
                                }

                                //2中台会员支付【这个会员可能是用储值卡，也可能是用核销，根据ZTPwd来判断是哪种会员方式 储值卡消费 或 核销】
                                var pwd = JalvaRen.Middleware.Common.Component.Common.Imp.EncryptHelper2.DecryptDES(item.ZTPwd, "<ZT_DES_KEY>");//解密支付码
                                // The decrypted ZTPwd picks the balance type: an empty value
                                // pre-pays against 积分, anything else against 储值. The decrypted
                                // value is passed along as the payment code.
                                var vip = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaVipPrePay("", item.userId, amt, sheetNo, saleMaster.BranchNo, saleMaster.CashierNo, i.ToString(), 0, string.IsNullOrWhiteSpace(pwd) ? KmMembershipSatusEnumHepler.ZT.VipBalanceType.积分 : KmMembershipSatusEnumHepler.ZT.VipBalanceType.储值, pwd);
                                if (!vip.Item1)
                                {
                                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), "会员卡" + item.vip_no + "支付失败:" + vip.Item2, null);
                                }

                            }
                        }
                    }

                    //3 提交中台储值支付 中台储值卡合并支付
                    if (vipPayMoney > 0)
                    {
                        try
                        {
                            // Submits all pre-pays made above for this sheet as one payment.
                            // Nothing has been written to the receipt tables at this point.
                            var pr = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaVipPrePaySubmit(saleMaster.SheetNo);
                            if (!pr.Item1)
                            {
                                // Six slots in the same order InsertSaleRe fills: flow number,
                                // member number, new points, total points, Ret, message. Ret is
                                // "0" here, so a later call with this sheet returns Fail through
                                // the stored-result check.
                                var resp1 = new object[] { "", "", "", "", "0", pr.Item2 };
                                saleReDI.DeleteOrderResult(sheetNo);
                                saleReDI.InsertOrderResult(new Model.MerchantAssistant.RespDTO.OrderResultResponse()
                                {
                                    SheetNo = sheetNo,
                                    FlowNo = resp1[0]?.ToString(),
                                    VipNo = resp1[1]?.ToString(),
                                    NewJf = resp1[2]?.ToString(),
                                    TotalJf = resp1[3]?.ToString(),
                                    Ret = resp1[4]?.ToString(),
                                    Msg = resp1[5]?.ToString()
                                });
                                // A rejected submit returns -9 with the remote message and leaves
                                // the pre-pays as they are.
                                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), pr.Item2, new JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp { Ret = resp1[4].ToString(), Msg = pr.Item2 });
                            }
                        }
                        catch (Exception ex)
                        {
                            // When the submit throws, a background task tries to return each card
                            // line's amount. It makes up to three rounds, each after a 10-second
                            // wait, and retries only lines still not returned. It stops early once
                            // every line is returned.
                            Task.Factory.StartNew(() =>
                            {
                                var refunded = new bool[vipPayDetails.Count];
                                for (int j = 0; j < 3; j++)
                                {
                                    System.Threading.Thread.Sleep(1000 * 10);//暂停 【以便前一次请求完成】
                                    for (int k = 0; k < vipPayDetails.Count; k++)
                                    {
                                        if (refunded[k]) continue;
                                        // Null or non-positive lines were never pre-paid above, so
                                        // they count as done. Otherwise they would keep All() from
                                        // ever becoming true.
                                        if (vipPayDetails[k] == null || vipPayDetails[k].PayAmt <= 0) { refunded[k] = true; continue; }
                                        // The round number j and line index k go with each return
                                        // request. The amount is worked out again with the same
                                        // fen cast used for the pre-pay.
                                        refunded[k] = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaVipPrePayReturnMoneyTask(sheetNo, (int)(vipPayDetails[k].PayAmt * 100), j, k.ToString(), saleMaster.BranchNo, saleMaster.CashierNo);//3次失败了 只有记日志了
                                    }
                                    if (refunded.All(x => x))
                                        return;//每笔都回滚成功即可结束


                                }
                                return;
                            });
                            // The rethrow lands in the outer catch, which logs it and returns -9.
                            // The refund task keeps running after the response is sent.
                            throw ex;
                        }

                    }
                    #endregion
                }

                //优惠券核销 7 保持IBMS的去重逻辑不变 这里做中台的核卷流水逻辑
                CyraViaConsumeCoupon(req.MaPrInsertPosSaleModel.SalesPayDetail, saleMaster);
                #endregion

                //4调融合接口保存小票
                var obj = string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo) ?
                    new Tuple<bool, string, JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest.UploadOrderRespose>(true, "", null) :
                    JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaOrderUploadDWT(req, saleMaster.SheetNo, saleMaster.userId, saleMaster.CashierNo);

                // Non-member sales get a ready-made success tuple with no points data, so only a
                // member upload can stop the method here.
                if (!obj.Item1)
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), "订单上报失败", new JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp
                    {
                        Ret = "1",
                        Msg = "订单上报中台失败," + obj.Item2
                    });


                //5写IBMS
                req.MaPrInsertPosSaleModel.SalesMaster.NewJf = Convert.ToInt32(obj.Item3?.integral);//有积分赠送 记录积分

                // Clears any rows left for this sheet in the three tables, so a repeated write
                // replaces them instead of adding duplicates.
                saleReDI.Delete2(sheetNo, "ma_t_saless_master");
                saleReDI.Delete2(sheetNo, "ma_t_saless_detail");
                saleReDI.Delete2(sheetNo, "ma_t_payss_detail");


                // Master first, then goods lines, then payment lines. InsertSaleRe runs only after
                // all three are in place.
                saleReDI.InsertSalessMaster(req.MaPrInsertPosSaleModel.SalesMaster);

                if (req.MaPrInsertPosSaleModel.SalesDetail != null && req.MaPrInsertPosSaleModel.SalesDetail.Count > 0)
                {
                    foreach (var item in req.MaPrInsertPosSaleModel.SalesDetail)
                    {
                        saleReDI.InsertSalessDetail(item);
                    }
                }

                if (req.MaPrInsertPosSaleModel.SalesPayDetail != null && req.MaPrInsertPosSaleModel.SalesPayDetail.Count > 0)
                {
                    foreach (var item in req.MaPrInsertPosSaleModel.SalesPayDetail)
                    {
                        // Only non-member sales can reach this branch with a points line. It
                        // copies the master's deducted points and member number onto the line
                        // before insert.
                        if (!string.IsNullOrWhiteSpace(item.PayName) && item.PayName.Equals("积分支付"))
                        {
                            item.DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf.ToString();//积分支付 需要更新积分抵扣金额
                            item.TradeNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo;//更新交易流水号
                        }

                        saleReDI.InsertPayssDetail(item);
                    }
                }

                var resp2 = new object[6];
                // InsertSaleRe fills the six slots of resp2 by reference, in the order read below.
                saleReDI.InsertSaleRe(sheetNo, ref resp2);


                // Replaces the stored result, so a repeated call returns this outcome through the
                // check at the top.
                saleReDI.DeleteOrderResult(sheetNo);
                saleReDI.InsertOrderResult(new Model.MerchantAssistant.RespDTO.OrderResultResponse()
                {
                    SheetNo = sheetNo,
                    FlowNo = resp2[0]?.ToString(),
                    VipNo = resp2[1]?.ToString(),
                    NewJf = resp2[2]?.ToString(),
                    TotalJf = resp2[3]?.ToString(),
                    Ret = resp2[4]?.ToString(),
                    Msg = resp2[5]?.ToString()
                });

                var respData = new JalvaRen.Middleware.Model.MerchantAssistant.RespDTO.MaPrInsertPosSaleReResp();
                respData.FlowNo = resp2[0]?.ToString();
                respData.VipNo = resp2[1]?.ToString();
                respData.NewJf = resp2[2]?.ToString();
                respData.TotalJf = resp2[3]?.ToString();
                respData.Ret = resp2[4]?.ToString();
                respData.Msg = resp2[5]?.ToString();

                // A Ret of "0" from InsertSaleRe becomes Fail -16 with its message. Any other Ret
                // becomes Success.
                if (respData.Ret == "0")//成功才返回小票号
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-16).ToString(), respData.Msg, respData);

                JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, respData, 1);

                // After Success fills Data, the member number is taken from the request master
                // rather than from InsertSaleRe's output.
                returnModel.Data.VipNo = saleMaster.VipNo;//重新赋值

                // Points from the upload response take the place of the points InsertSaleRe
                // returned. Without an upload response all four fields become "0".
                if (obj.Item3 != null)
                {
                    returnModel.Data.NewJf = obj.Item3.integral.ToString();
                    returnModel.Data.TotalJf = obj.Item3.totalIntegral.ToString();//中台一起总积分
                    returnModel.Data.deservedIntegral = obj.Item3.deservedIntegral.ToString();//积分奖励的积分值
                    returnModel.Data.overIntegralLimit = obj.Item3.overIntegralLimit.ToString();//积分奖励超限状态 （0正常赠送 1超限 不应该赠送积分）
                }
                else
                {
                    returnModel.Data.NewJf = "0";//积分
                    returnModel.Data.TotalJf = "0";//中台一起总积分
                    returnModel.Data.deservedIntegral = "0";//积分奖励的积分值
                    returnModel.Data.overIntegralLimit = "0";//积分奖励超限状态 （0正常赠送 1超限 不应该赠送积分）
                }

                return returnModel;

            }
            catch (Exception ex)
            {
                // Every exception in the method, including the rethrown submit failure and a
                // failed coupon call, is logged here and returned as -9.
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 核销优惠券
        /// </summary>
        /// <param name="SalesPayDetail"></param>
        /// <param name="saleMaster"></param>
        private void CyraViaConsumeCoupon(List<JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTPayssDetailReq> SalesPayDetail, JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaTSalessMasterReq saleMaster)
        {
            // Does nothing when no line's pay name contains "优惠券". SalesPayDetail must not be
            // null, because Any is called on it directly.
            if (SalesPayDetail.Any(u => u.PayName?.Contains("优惠券") ?? false))
            {
                // The remaining amount in fen after each coupon, never below 0. For example, sale
                // 100.00 gives 10000; a 30.00 coupon leaves 7000; an 80.00 coupon gives -1000,
                // which becomes 0.
                var saleamt = Convert.ToInt32(saleMaster.SaleAmt * 100);
                List<ZTCoupon> coupons = new List<ZTCoupon>();
                foreach (var v in SalesPayDetail.Where(u => u.PayName?.Contains("优惠券") ?? false).ToList())
                {
                    saleamt = saleamt - Convert.ToInt32(v.PayAmt * 100);
                    if (saleamt < 0)
                        saleamt = 0;

                    // The line's TradeNo must hold a whole-number coupon id. Convert.ToInt32
                    // throws on other text, and that reaches the caller's catch.
                    coupons.Add(new ZTCoupon { couponId = Convert.ToInt32(v.TradeNo) });
                }


                // All coupons go in one call together with the remaining amount worked out above.
                var obj = JalvaRen.Middleware.Data.PDA.HttpRequestZT.CreateInstance().CyraViaConfirmConsumeCoupon(saleMaster.SheetNo, saleMaster.userId, coupons, saleMaster.BranchNo, saleMaster.CashierNo, saleamt);

                if (obj.Item1)
                {
                    // Only the first consumed coupon id from the response is logged.
                    var CouponId = obj.Item2.coupon?.FirstOrDefault()?.couponId;
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "DWT:第二次写单请求:", $" 核销优惠券成功，核销券号{CouponId}");
                }
                else
                {
                    // Throwing is how failure reaches PayOrder2ZT, which has no check on a return
                    // value from this method.
                    throw new Exception("优惠券核销失败");
                }
            }
        }

        #endregion 

        #region 返回单据[1] 获取单据详情头尾[2] 获取某个销售小票中的收款信息[3] 获取某个销售小票中的账单信息[4] 创建账单信息


        /// <summary>
        /// 返回单据[1]
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> GetReturnBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetReturnBillReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                var resp = JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.AbsSaleReDI.Create(req.MELROVANCustId).GetReturnBill(req);
                // Returns only the first table of the data set. Its absence throws and becomes
                // Fail -9.
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, resp.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }



        /// <summary>
        /// 获取单据详情头尾[2]
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<object> GetReturnBillDetail(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.GetReturnBillDetailReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<object>();
            try
            {
                var resp = JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.AbsSaleReDI.Create(req.MELROVANCustId).GetReturnBillDetail(req);
                // Table 0 is the bill head and table 1 its lines. The null checks cover a null
                // response or data set, but not a missing table.
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, (object)new { Master = resp?.Data?.Tables[0], Detail = resp?.Data?.Tables[1] });
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 创建账单信息[3] 获取某个销售小票中的收款信息[4]
        /// <summary>
        /// 获取某个销售小票中的收款信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<Newtonsoft.Json.Linq.JObject> GetSaleTicketPay(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSaleTicketPayReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<Newtonsoft.Json.Linq.JObject>();
            try
            {
                var respData = JalvaRen.Middleware.Data.MerchantAssistant.SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSaleTicketPay(req.SheetNo);
                // Only the first result table is passed to JsonHelper.FirstOrDefaultToJObject, and
                // its result becomes the Data of the reply.
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, JalvaRen.Middleware.Common.Component.Common.Imp.JsonHelper.FirstOrDefaultToJObject(respData.Data.Tables[0]));
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }


        /// <summary>
        /// 获取某个销售小票中的账单信息[4]
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> GetSaleTicketPayBill(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.GetSaleTicketPayBillReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                var respData = JalvaRen.Middleware.Data.MerchantAssistant.SalesDI.AbsSalesDI.Create(req.MELROVANCustId).GetSaleTicketPayBill(req);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, respData.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
            }
        }

        #region 创建账单信息[3]
        /// <summary>
		/// 创建账单信息[3]
		/// </summary>
		/// <param name="req"></param>
		/// <returns></returns>
		public JalvaRen.Middleware.REST.Util.ReturnModel<string> InsertSaleTicketPay1(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2.InsertSaleTicketPayReq req)
        {
            var returnModel = new JalvaRen.Middleware.REST.Util.ReturnModel<string>();
            // Locks on the object LockHelper.GetLock gives for this sheet number. The inserted
            // check and the insert then run under one lock, so concurrent calls on this instance
            // cannot both insert.
            lock (JalvaRen.Middleware.Common.Component.Common.Imp.LockHelper.GetLock(req.SheetNo))
            {
                try
                {
                    JalvaRen.Middleware.Data.MerchantAssistant.SalesDI.AbsSalesDI salesDI = JalvaRen.Middleware.Data.MerchantAssistant.SalesDI.AbsSalesDI.Create(req.MELROVANCustId);
                    if (salesDI.IsSaleTicketPayInserted(req.SheetNo))
                    {
                        // A sheet already inserted gets Success with the "already called" text and
                        // null data, not an error. So clients can retry the call.
                        return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, null, 1, 0, "接口已经调用成功，不能再次调用");
                    }

                    // Inserts through InsertSaleTicketPayBak and returns Success with null data.
                    // An exception gives Fail -9 after logging.
                    salesDI.InsertSaleTicketPayBak(req);
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Success(returnModel, null, 1);
                }
                catch (Exception ex)
                {
                    JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                    return JalvaRen.Middleware.REST.Util.CommonDealReturnModel.Fail(returnModel, (-9).ToString(), ex.Message);
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
