/*
 * Runs the order-writing flows for PDA and app orders. Each flow may first take money from member
 * cards, points or coupons through the data providers or the HttpRequestZT client, and then writes
 * the sale into the main sale tables and runs InsertSaleRe through ExecuteOrder. Most entry points
 * first check a stored result per SheetNo, which SaveProcessResult keeps, so a sheet that was
 * already written or already failed returns that saved outcome instead of being charged or written
 * again. InsertRealSaleFirstRequest and PayOrder1 stage orders in the _bak tables, and the Repair
 * methods later replay staged sheets whose main master lacks UpFlag "1". HttpRequestZT.IsCyraVia
 * chooses the ZT variants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 提交线上订单
    /// </summary>
    public class MaPrInsertPosSaleReCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for the single shared instance. It stays null until Instance is first
        /// read.
        /// </summary>
        private static MaPrInsertPosSaleReCore instanse;
        public static MaPrInsertPosSaleReCore Instance
        {
            get
            {
                // Creates the instance on the first read, and every later read returns the stored
                // one. The class has no other fields, so all per-order state travels in method
                // arguments.
                if (instanse == null)
                {
                    instanse = new MaPrInsertPosSaleReCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 新版下单插入会员扣款记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> MakeVipOrder(MaPrVipCostAndPayReq req)
        {
            // Logs the whole request before any work, so a call that fails later still leaves a
            // trace of its input.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:新版InserOrderAndCost:", "InserOrderAndCost  Remote ,req:" + JsonConvert.SerializeObject(req));
            var result = new ReturnModel<MaPrInsertPosSaleReResp>();
            // A non-null stored result means an earlier call already finished this sheet, either
            // by writing it or by recording a failure through SaveProcessResult. The method then
            // answers from that record and never charges the card a second time.
            var orderResultResponse = AbsSaleReDI.Create(req.MELROVANCustId).GetOrderResult(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo);
            if (orderResultResponse != null)
            {
                // Throughout this class Ret "0" marks a failed write. It is echoed back as
                // ERROR_BUSISESS with the stored message, and any other Ret counts as a finished
                // success.
                if (orderResultResponse.Ret == "0")
                {
                    return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(new MaPrInsertPosSaleReResp
                    {
                        FlowNo = orderResultResponse.FlowNo,
                        Ret = orderResultResponse.Ret,
                        Msg = orderResultResponse.Msg,
                        NewJf = orderResultResponse.NewJf,
                        TotalJf = orderResultResponse.TotalJf,
                        VipNo = orderResultResponse.VipNo
                    }).CommonResult3(orderResultResponse.Msg).CommonResult4("JalvaRen.Middleware.Data.PDA.MaPrInsertPosSaleRe", "InsertRealSale").CommonResult5("");
                }
                // Repeat call on a finished sheet: the stored flow number and Jf values come back
                // with a message saying the interface was already called.
                return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                {
                    FlowNo = orderResultResponse.FlowNo,
                    Ret = orderResultResponse.Ret,
                    Msg = orderResultResponse.Msg,
                    NewJf = orderResultResponse.NewJf,
                    TotalJf = orderResultResponse.TotalJf,
                    VipNo = orderResultResponse.VipNo
                }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5("1");
            }
            // SaleWay is set to "A" on the cost model before the charge; Refund2 sets "B" on the
            // same model for its direction.
            req.MaPrInsertVipCostModel.SaleWay = "A";
            // The card is charged before the sale is written. If this charge fails, nothing
            // reaches the sale tables. If it succeeds and ExecuteOrder then fails, the charge
            // stands and only the message changes.
            var vipCostResult = AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:新版InserOrderAndCost:", "InserOrderAndCost  Remote ,扣款response:" + JsonConvert.SerializeObject(vipCostResult));
            if (vipCostResult.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
            {
                // ExecuteOrder takes the per-sheet lock itself and repeats the stored-result
                // check. If a result has been saved for this sheet by then, that result is
                // returned and nothing is written twice.
                var resp = ExecuteOrder(req.MaPrInsertPosSaleModel, req.MELROVANCustId);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:新版InserOrderAndCost:", "InserOrderAndCost  Remote ,开单response:" + JsonConvert.SerializeObject(resp));
                if (resp.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
                {
                    return resp;
                }
                else
                {
                    // The status stays the one ExecuteOrder produced. Only the text is replaced,
                    // telling the caller that the order write failed while the card deduction went
                    // through.
                    resp.Message = "开单失败，扣款成功";
                    return resp;
                }
            }
            else
            {
                // Saves the failure as Ret "0" with the charge's message under this SheetNo. The
                // stored-result check at the top runs first on every retry, so a retry of the same
                // sheet returns this error instead of charging again.
                SaveProcessResult(req.MELROVANCustId, req.MaPrInsertPosSaleModel.SalesMaster.SheetNo, new object[] { "", "", "", "", "0", vipCostResult.Message });
                // StatusNo is the numeric text of a ReturnEnum value, and Enum.Parse maps it back.
                // A text that is neither a number nor a member name throws ArgumentException,
                // which propagates because this method has no try block.
                return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), vipCostResult.StatusNo)).CommonResult2(new MaPrInsertPosSaleReResp()).CommonResult3(vipCostResult.Message).CommonResult4("", "").CommonResult5("").CommonResult6(0);
            }
        }

        /// <summary>
        /// 新版退款插入会员退款记录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> Refund2(MaPrVipCostAndPayReq req)
        {
            // Unlike MakeVipOrder, the refund writes the sale first and returns money to the card
            // only afterwards, so a failed sale write never credits the card.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:新版Refund:", "Refund  Remote ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "adwad123321321", req.MELROVANCustId);
            var resp = ExecuteOrder(req.MaPrInsertPosSaleModel, req.MELROVANCustId);
            // The card refund runs only when the cost model carries both an OrderNo and a CardNo.
            // Other refunds consist of the sale write alone.
            if (!string.IsNullOrWhiteSpace(req?.MaPrInsertVipCostModel?.OrderNo) && !string.IsNullOrWhiteSpace(req?.MaPrInsertVipCostModel?.CardNo))
            {
                if (resp.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
                {
                    // SaleWay "B" marks this direction on the cost model. Only the model is
                    // passed; the cost list argument is null.
                    req.MaPrInsertVipCostModel.SaleWay = "B";
                    var vipCostResult = AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCostRefund(req.MaPrInsertVipCostModel, null);
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:新版Refund:", "Refund  Remote ,扣款response:" + JsonConvert.SerializeObject(vipCostResult));
                    // A failed card refund overwrites the status of the result of a sale that is
                    // already written. The caller sees a failure even though the sale rows exist,
                    // and the Data from ExecuteOrder is kept.
                    if (vipCostResult.StatusNo != ((int)ReturnEnum.SUCCESS).ToString())
                    {
                        resp.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), vipCostResult.StatusNo));
                    }
                }
            }
            if (resp.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
            {
                return resp;
            }
            // Any non-success, whether from the sale write or from the card refund, ends with the
            // same fixed message, which replaces the text ExecuteOrder or the refund produced.
            resp.Message = "退款失败";
            return resp;
        }

        /// <summary>
        /// 线上订单付款改状态
        /// </summary>
        /// <returns></returns>
        public ReturnModel<object> PayOrder1(MaPrVipCostAndPayReq req)
        {
            // Data is preset so the caller still gets an empty response object when the catch path
            // runs.
            var result = new ReturnModel<object>
            {
                Data = new MaPrInsertPosSaleReResp()
            };
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:PayOrder1,    result:", "SsPrInsertPosSaleReRemote Upload,req:" + JsonConvert.SerializeObject(req));
                // IsOrderProcessed1 stops a handled sheet from being staged again. In that case
                // nothing is written and a success with Ret "1" is returned.
                if (AbsSaleReDI.Create(req.MELROVANCustId).IsOrderProcessed1(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo))
                {
                    result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                    {
                        Ret = "1"
                    }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5(1);
                    return result;
                }
                // Stages the sale in the master, detail and payment _bak tables, replacing earlier
                // staged rows for the sheet. The member cost then follows the same
                // delete-then-insert pattern on ma_t_saless_vipcost_bak, so repeated calls leave
                // one staged copy rather than duplicates.
                InsertTempTableBak(req?.MaPrInsertPosSaleModel);
                AbsSaleReDI.Create(req.MELROVANCustId).Delete1(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo, "ma_t_saless_vipcost_bak");
                AbsSaleReDI.Create(req.MELROVANCustId).InsertSalessVipCostBak(req.MaPrInsertVipCostModel, req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo, req.MaPrInsertVipCostList);

                result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp { }).SuccessResult3("成功").SuccessResult4("JalvaRen.Middleware.Business.MerchantAssistant.MaPrInsertPosSaleReCore", "PayOrder1").SuccessResult5("");
                return result;
            }
            catch (Exception e)
            {
                // An exception from the check or from staging is folded into the result by the
                // base ResultException and returned rather than thrown.
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// PDA扫码付款
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> PayOrder2(MaPrVipCostAndPayReq req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayOrder2:", "PayOrder2    ,req:" + JsonConvert.SerializeObject(req));
            // With ZT mode on, the whole request goes to PayOrder2ZT and nothing below runs.
            if (HttpRequestZT.IsCyraVia()) return PayOrder2ZT(req);

            var result = new ReturnModel<MaPrInsertPosSaleReResp>();
            try
            {
                var vipCostResult = new ReturnModel<string>();

                // The member path needs both a VipNo and a SheetNo. Without either, no
                // stored-result check, points charge or card charge happens, and the sale goes
                // straight to ExecuteOrder at the end.
                if (!string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo))
                {
                    if (!string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo))
                    {
                        // Same stored-result shortcut as MakeVipOrder: a sheet with a saved
                        // outcome is answered from it and nothing is charged again.
                        var orderResultResponse = AbsSaleReDI.Create(req.MELROVANCustId).GetOrderResult(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo);
                        if (orderResultResponse != null)
                        {
                            if (orderResultResponse.Ret == "0")
                            {
                                return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(new MaPrInsertPosSaleReResp
                                {
                                    FlowNo = orderResultResponse.FlowNo,
                                    Ret = orderResultResponse.Ret,
                                    Msg = orderResultResponse.Msg,
                                    NewJf = orderResultResponse.NewJf,
                                    TotalJf = orderResultResponse.TotalJf,
                                    VipNo = orderResultResponse.VipNo
                                }).CommonResult3(orderResultResponse.Msg).CommonResult4("JalvaRen.Middleware.Data.PDA.MaPrInsertPosSaleRe", "InsertRealSale").CommonResult5("");
                            }
                            return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                            {
                                FlowNo = orderResultResponse.FlowNo,
                                Ret = orderResultResponse.Ret,
                                Msg = orderResultResponse.Msg,
                                NewJf = orderResultResponse.NewJf,
                                TotalJf = orderResultResponse.TotalJf,
                                VipNo = orderResultResponse.VipNo
                            }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5("1");
                        }

                        // integralPayOk starts true so a sale without a points row can still reach
                        // the card step. It turns false only when a points charge is attempted and
                        // fails.
                        var integralPayOk = true;
                        // The points row is found by an exact PayName match. The amount comes from
                        // the first matching payment row; DeductJf, SaleAmount and the identifiers
                        // come from the sales master.
                        if (req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Equals("积分支付")))
                        {
                            var payVipIntegralModel = new MaPrVipIntegralPayReq
                            {
                                CardNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo,
                                BranchNo = req.MaPrInsertPosSaleModel.SalesMaster.BranchNo,
                                CashierNo = req.MaPrInsertPosSaleModel.SalesMaster.CashierNo,
                                DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf,
                                OrderNo = req.MaPrInsertPosSaleModel.SalesMaster.SheetNo,
                                SaleWay = req.MaPrInsertPosSaleModel.SalesMaster.SaleWay,
                                SaleAmount = req.MaPrInsertPosSaleModel.SalesMaster.SaleAmt,
                                PayAmount = req.MaPrInsertPosSaleModel.SalesPayDetail.Where(x => x.PayName.Equals("积分支付")).ToList()?.FirstOrDefault()?.PayAmt,
                            };
                            vipCostResult = AbsVipIntegralPayDI.Create(req.MELROVANCustId).InsertVipIntegralPay(payVipIntegralModel);
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayOrder2:", "会员积分支付    :" + JsonConvert.SerializeObject(vipCostResult));
                            // Success is judged by comparing StatusNo with the numeric text of
                            // ReturnEnum.SUCCESS.
                            integralPayOk = vipCostResult.StatusNo == ((int)ReturnEnum.SUCCESS).ToString();
                        }
                        // Card charge for rows whose PayName contains the member-card text. One
                        // charge is made for the whole order, using the request's cost model and
                        // cost list, however many card rows exist.
                        if (integralPayOk && req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Contains("会员卡") && !string.IsNullOrWhiteSpace(x.PayName)))
                        {
                            vipCostResult = AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayOrder2:", "会员卡支付    :" + JsonConvert.SerializeObject(vipCostResult));
                        }
                        else if (integralPayOk && req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayWay) && x.PayWay.Contains("D") && string.IsNullOrWhiteSpace(x.PayName)))
                        {
                            // Fallback for payment rows with no PayName: a PayWay containing "D"
                            // triggers the same card charge. It runs only when no named card row
                            // matched, so the two branches never both charge.
                            vipCostResult = AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
                            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayOrder2:", "会员卡支付(兼容老版本)    :" + JsonConvert.SerializeObject(vipCostResult));
                        }
                        // vipCostResult holds the last attempted charge: the card result if a card
                        // charge ran, otherwise the points result. If neither ran, it is the
                        // freshly created ReturnModel, and whether the order is written then
                        // depends on the StatusNo such a model starts with.
                        if (vipCostResult.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
                        {
                            var respon = ExecuteOrder(req.MaPrInsertPosSaleModel, req.MELROVANCustId);
                            return respon;
                        }
                        else
                        {
                            // Saves the failure as Ret "0", so a retry of this sheet takes the
                            // stored-result branch above. The same Ret and message are also placed
                            // in the returned Data.
                            object[] logResult = new object[] { "", "", "", "", "0", vipCostResult.Message };
                            SaveProcessResult(req.MELROVANCustId, req.MaPrInsertPosSaleModel.SalesMaster.SheetNo, logResult);
                            return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), vipCostResult.StatusNo)).CommonResult2(new MaPrInsertPosSaleReResp
                            {
                                Ret = logResult[4].ToString(),
                                Msg = vipCostResult.Message,
                            }).CommonResult3(vipCostResult.Message).CommonResult4("", "").CommonResult5("").CommonResult6(0);
                        }
                    }
                }
                // Sales without a VipNo or without a SheetNo are written directly, with no payment
                // step.
                var resp = ExecuteOrder(req.MaPrInsertPosSaleModel, req.MELROVANCustId);
                return resp;
            }
            catch (Exception e)
            {
                // Exceptions from the stored-result lookup, the charges or the sale write become
                // the result through ResultException instead of propagating.
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;

            }
        }


        /// <summary>
        /// PDA扫码付款中台
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> PayOrder2ZT(MaPrVipCostAndPayReq req)
        {
            var result = new ReturnModel<MaPrInsertPosSaleReResp>();
            try
            {
                // A blank SheetNo is rejected by throwing, and the outer catch turns that into an
                // error result. Every later step keys on this sheet number.
                if (string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo)) throw new Exception("请求数据异常");
                MaTSalessMasterReq saleMaster = req.MaPrInsertPosSaleModel.SalesMaster;

                // Member-only steps follow: the stored-result check, card pre-payment and submit.
                // Coupon consumption and the sale write further down run for every sale.
                if (!string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo))
                {
                    var orderResultResponse = AbsSaleReDI.Create(req.MELROVANCustId).GetOrderResult(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo);
                    if (orderResultResponse != null)
                    {
                        if (orderResultResponse.Ret == "0")
                        {
                            return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(new MaPrInsertPosSaleReResp
                            {
                                FlowNo = orderResultResponse.FlowNo,
                                Ret = orderResultResponse.Ret,
                                Msg = orderResultResponse.Msg,
                                NewJf = orderResultResponse.NewJf,
                                TotalJf = orderResultResponse.TotalJf,
                                VipNo = orderResultResponse.VipNo
                            }).CommonResult3(orderResultResponse.Msg).CommonResult4("JalvaRen.Middleware.Data.PDA.MaPrInsertPosSaleRe", "InsertRealSale").CommonResult5("");
                        }
                        return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                        {
                            FlowNo = orderResultResponse.FlowNo,
                            Ret = orderResultResponse.Ret,
                            Msg = orderResultResponse.Msg,
                            NewJf = orderResultResponse.NewJf,
                            TotalJf = orderResultResponse.TotalJf,
                            VipNo = orderResultResponse.VipNo
                        }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5("1");
                    }

                    // Points payment is not supported in this mode. A points row fails the whole
                    // call through the outer catch before any card is touched.
                    if (req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Equals("积分支付"))) throw new Exception("中台版的会员未对接积分支付");

                    //支付会员卡
                    int vipPayMoney = 0;//会员卡支付金额
                    // Collects the rows whose PayName contains the member-card text. Each one is
                    // pre-paid separately below.
                    var vipPayDetails = req.MaPrInsertPosSaleModel.SalesPayDetail?.Where(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Contains("会员卡"))?.ToList();
                    if (null != vipPayDetails && vipPayDetails.Count > 0)
                    {
                        for (int i = 0; i < vipPayDetails.Count; i++)
                        {
                            var vipPayDetail = vipPayDetails[i];
                            if (null != vipPayDetail && vipPayDetail.PayAmt > 0)
                            {
                                // Amounts go out in hundredths: PayAmt is multiplied by 100 and
                                // cast to int, which truncates, so 12.5 becomes 1250. Rows with a
                                // zero or negative PayAmt are skipped.
                                int PayAmtInt = (int)(vipPayDetail.PayAmt * 100);//会员卡卡金支付的金额
                                vipPayMoney += PayAmtInt;

                                //非必填。若有交易密码，且不为空，值为6位密码的des加密值，则执行扣款时需验证密码，若密码不正确，则返回交易失败；允许各子应用传入加密值或明文值，若是明文值，则应用需自行调用使用加密接口进行加密后传输
                                string zt_pwd = EncryptHelper2.DecryptDES(vipPayDetail.ZTPwd, "DES_KEY_");
                                // The stored ZTPwd is DES-decrypted before sending. A blank result
                                // selects mode 2 in the pre-pay call and a non-blank one mode 1.
                                // The loop index i is sent as the row's sequence text, so each
                                // card row in one order carries a distinct value.
                                var response = HttpRequestZT.CreateInstance().CyraViaVipPrePay("", vipPayDetail.userId, PayAmtInt, saleMaster.SheetNo, saleMaster.BranchNo, saleMaster.CashierNo, i.ToString(), 0, string.IsNullOrWhiteSpace(zt_pwd) ? 2 : 1, zt_pwd);
                                // The first failing pre-pay ends the call with ERROR_BUSISESS and
                                // the card's vip_no in the message. Rows after it are not
                                // attempted.
                                if (!response.Item1) return CommonDealReturnModel.Fail<MaPrInsertPosSaleReResp>(result, ((int)ReturnEnum.ERROR_BUSISESS).ToString(), "会员卡" + vipPayDetail.vip_no + "支付失败:" + response.Item2);
                            }
                        }
                    }

                    //订单信息提交  会员卡支付成功后再提交订单
                    try
                    {
                        // Confirms the pre-paid amounts for the sheet. A false reply saves a Ret
                        // "0" result for the sheet, so later calls return that error instead of
                        // paying again, and this call fails with ERROR_BUSISESS_noReuslt.
                        var submitOrderCardPayResp = HttpRequestZT.CreateInstance().CyraViaVipPrePaySubmit(saleMaster.SheetNo);
                        if (!submitOrderCardPayResp.Item1)
                        {
                            object[] logResult = new object[] { "", "", "", "", "0", submitOrderCardPayResp.Item2 };
                            AbsSaleReDI.Create(req.MELROVANCustId).DeleteOrderResult(saleMaster.SheetNo);
                            AbsSaleReDI.Create(req.MELROVANCustId).InsertOrderResult(new OrderResultResponse()
                            {
                                SheetNo = saleMaster.SheetNo,
                                FlowNo = logResult[0]?.ToString(),
                                VipNo = logResult[1]?.ToString(),
                                NewJf = logResult[2]?.ToString(),
                                TotalJf = logResult[3]?.ToString(),
                                Ret = logResult[4].ToString(),
                                Msg = logResult[5]?.ToString(),
                            });
                            return CommonDealReturnModel.Fail<MaPrInsertPosSaleReResp>(result, ((int)ReturnEnum.ERROR_BUSISESS_noReuslt).ToString(), submitOrderCardPayResp.Item2, new MaPrInsertPosSaleReResp { Ret = logResult[4].ToString(), Msg = submitOrderCardPayResp.Item2 });
                        }
                    }
                    catch (Exception e)
                    {
                        // Only an exception from the submit call starts this background refund.
                        // The task makes up to 6 rounds, sleeping 10 seconds before each, and
                        // retries every card row not yet marked refunded; rows without an amount
                        // count as done. It stops early once all rows are marked, so it lasts at
                        // most about a minute plus the call times.
                        Task.Factory.StartNew(() =>
                        {
                            //返还会员卡余额
                            var refunded = new bool[vipPayDetails.Count];
                            for (int i = 0; i < 6; i++)
                            {
                                System.Threading.Thread.Sleep(10000);
                                for (int j = 0; j < vipPayDetails.Count; j++)
                                {
                                    if (refunded[j]) continue;
                                    if (null == vipPayDetails[j] || vipPayDetails[j].PayAmt <= 0) { refunded[j] = true; continue; }
                                    // The round number i and the row index j travel with the
                                    // amount in hundredths. The row index matches the sequence
                                    // text used for that row's pre-pay.
                                    refunded[j] = HttpRequestZT.CreateInstance().CyraViaVipPrePayReturnMoneyTask(saleMaster.SheetNo, (int)(vipPayDetails[j].PayAmt * 100), i, j.ToString(), saleMaster.BranchNo, saleMaster.CashierNo);
                                }
                                if (refunded.All(x => x)) return;
                            }
                        });
                        // Rethrowing lets the outer catch turn the failure into the result while
                        // the refund task carries on by itself; the caller does not wait for it.
                        throw e;
                    }
                }


                //提交优惠券
                CyraViaConsumeCoupon(req.MaPrInsertPosSaleModel.SalesPayDetail, saleMaster);


                //第一步线上交易上报中台   请求3
                Tuple<bool, string, UploadOrderRespose> uploadDwt = string.IsNullOrWhiteSpace(req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo) ? new Tuple<bool, string, UploadOrderRespose>(true, "", null) : HttpRequestZT.CreateInstance().CyraViaOrderUploadDWT(req, saleMaster.SheetNo, saleMaster.userId, saleMaster.CashierNo);
                // Coupons were consumed just above, for members and non-members alike, and a
                // failed consumption throws. Only members are uploaded to ZT; a non-member gets a
                // ready success tuple with a null Item3. A failed upload returns an error with Ret
                // "1", and no sale is written.
                if (!uploadDwt.Item1) return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(new MaPrInsertPosSaleReResp { Ret = "1", Msg = "订单上报中台失败," + uploadDwt.Item2 }).CommonResult3("订单上报失败").CommonResult4("", "").CommonResult5("").CommonResult6(0);

                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:上传订单返回结果 线下写单:", " cyraViaOrderNo 2:" + saleMaster.SheetNo + " uploadOrderResult " + JsonConvert.SerializeObject(uploadDwt) + " ");

                // Convert.ToInt32 turns a null integral into 0, so non-member sales write NewJf 0
                // into the master.
                req.MaPrInsertPosSaleModel.SalesMaster.NewJf = Convert.ToInt32(uploadDwt.Item3?.integral);

                // The Jf values from ExecuteOrder are replaced below with the ZT upload figures,
                // and VipNo is taken from the request rather than from InsertSaleRe.
                var resp = ExecuteOrder(req.MaPrInsertPosSaleModel, req.MELROVANCustId);
                resp.Data.VipNo = saleMaster.VipNo;
                if (uploadDwt.Item3 != null)
                {
                    resp.Data.NewJf = uploadDwt.Item3.integral.ToString();
                    resp.Data.TotalJf = uploadDwt.Item3.totalIntegral.ToString();
                    resp.Data.deservedIntegral = uploadDwt.Item3.deservedIntegral.ToString();
                    resp.Data.overIntegralLimit = uploadDwt.Item3.overIntegralLimit.ToString();
                }
                else
                {
                    // Non-members have no upload figures, so all four fields are set to the text
                    // "0".
                    resp.Data.NewJf = "0";
                    resp.Data.TotalJf = "0";
                    resp.Data.deservedIntegral = "0";
                    resp.Data.overIntegralLimit = "0";
                }
                return resp;
            }
            catch (Exception e)
            {
                // Every exception thrown above, including the one rethrown after the refund task
                // starts, ends here and becomes the result.
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }

        void CyraViaConsumeCoupon(List<MaTPayssDetailReq> SalesPayDetail, MaTSalessMasterReq saleMaster)
        {
            // Does nothing unless some payment row's PayName contains the coupon text. Rows with a
            // null PayName count as no match.
            if (SalesPayDetail.Any(u => u.PayName?.Contains("优惠券") ?? false))
            {
                //卡券核销
                int batchPayInt = Convert.ToInt32(saleMaster.SaleAmt * 100);
                // batchPayInt starts at SaleAmt in hundredths, and each coupon's amount is
                // subtracted without going below 0. Example: SaleAmt 50 with coupons of 20 and 40
                // gives 5000, then 3000, then -1000, which is clamped to 0. Convert.ToInt32 rounds
                // to the nearest integer instead of truncating.
                List<ZTCoupon> couponList = new List<ZTCoupon>();
                foreach (var item in SalesPayDetail.Where(u => u.PayName?.Contains("优惠券") ?? false).ToList())
                {
                    batchPayInt -= Convert.ToInt32(item.PayAmt * 100);
                    if (batchPayInt < 0) batchPayInt = 0;
                    // Each coupon is identified by its TradeNo parsed as an int. A non-numeric
                    // TradeNo throws and aborts the whole consumption.
                    couponList.Add(new ZTCoupon
                    {
                        couponId = Convert.ToInt32(item.TradeNo),
                    });
                }
                // All coupons go in one confirm call together with the remaining amount. A false
                // reply throws: in PayOrder2ZT the outer catch handles it, and in the ZT repair
                // loop the sheet is skipped.
                var confirmRefundResponse = HttpRequestZT.CreateInstance().CyraViaConfirmConsumeCoupon(saleMaster.SheetNo, saleMaster.userId, couponList, saleMaster.BranchNo, saleMaster.CashierNo, batchPayInt);
                if (confirmRefundResponse.Item1)
                {
                    // Only the first returned coupon id is logged.
                    var couponId = confirmRefundResponse.Item2.coupon?.FirstOrDefault()?.couponId;
                    LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:第二次写单请求:", string.Format(" 核销优惠券成功，核销券号{0}", couponId));
                }
                else
                {
                    throw new Exception("优惠券核销失败");
                }
            }
        }

        void SaveProcessResult(string MELROVANCustId, string sheetNo, object[] obj)
        {
            // Keeps one stored result per sheet by deleting any earlier row before inserting. The
            // array slots map as 0 FlowNo, 1 VipNo, 2 NewJf, 3 TotalJf, 4 Ret, 5 Msg, the same
            // layout InsertSaleRe fills in ExecuteOrder. Null slots are stored as null.
            AbsSaleReDI.Create(MELROVANCustId).DeleteOrderResult(sheetNo);
            AbsSaleReDI.Create(MELROVANCustId).InsertOrderResult(new OrderResultResponse()
            {
                SheetNo = sheetNo,
                FlowNo = obj[0]?.ToString(),
                VipNo = obj[1]?.ToString(),
                NewJf = obj[2]?.ToString(),
                TotalJf = obj[3]?.ToString(),
                Ret = obj[4]?.ToString(),
                Msg = obj[5]?.ToString(),
            });
        }

        /// <summary>
        /// PDA第一次提交后台调用
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> InsertRealSaleFirstRequest(MaPrInsertPosSaleReReq req)
        {
            var result = new ReturnModel<MaPrInsertPosSaleReResp>
            {
                Data = new MaPrInsertPosSaleReResp()
            };
            // Holds the object LockHelper returns for this SheetNo, the same one ExecuteOrder
            // locks, across the processed check and staging. Enter sits outside the try, so a null
            // SalesMaster throws here without reaching the finally.
            Monitor.Enter(LockHelper.GetLock(req.SalesMaster.SheetNo));
            try
            {
                // A processed sheet returns success with Ret "1" and stages nothing.
                if (AbsSaleReDI.Create(req.MELROVANCustId).IsOrderProcessed1(req?.SalesMaster?.SheetNo))
                {
                    result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                    {
                        Ret = "1"
                    }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult4(GetType().ToString(), MethodInfo.GetCurrentMethod().Name).SuccessResult5(1);
                    return result;
                }
                // Only staging happens here. The sale reaches the main tables later through
                // ExecuteOrder, called from a payment flow or from a repair run.
                InsertTempTableBak(req);
                return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                {
                    Ret = "1"
                }).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "Upload").SuccessResult5(1);
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
            finally
            {
                // Released in finally, so an exception during staging still frees the lock.
                Monitor.Exit(LockHelper.GetLock(req.SalesMaster.SheetNo));
            }
        }

        /// <summary>
        /// PDA第一次提交退单后台调用
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> Refund1(MaPrVipCostAndPayReq req)
        {
            var result = new ReturnModel<MaPrInsertPosSaleReResp>
            {
                Data = new MaPrInsertPosSaleReResp()
            };
            try
            {
                // Acknowledges the submission with Ret "1" without reading the request or touching
                // any data.
                return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                {
                    Ret = "1"
                }).SuccessResult3("成功").SuccessResult4("SsPrInsertPosSaleReRemote", "Refund1").SuccessResult5(1);
            }
            catch (Exception e)
            {
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }

        private void InsertTempTableBak(MaPrInsertPosSaleReReq req)
        {
            // Clears staged rows for the sheet from the three _bak tables before inserting, so
            // staging the same sheet twice replaces the earlier copy. The master row also stores
            // XqOrderNo and XqOrderType.
            AbsSaleReDI.Create(req.MELROVANCustId).Delete2(req.SalesMaster.SheetNo, "ma_t_saless_master_bak");
            AbsSaleReDI.Create(req.MELROVANCustId).Delete2(req.SalesMaster.SheetNo, "ma_t_saless_detail_bak");
            AbsSaleReDI.Create(req.MELROVANCustId).Delete2(req.SalesMaster.SheetNo, "ma_t_payss_detail_bak");
            AbsSaleReDI.Create(req.MELROVANCustId).InsertSalessMasterBak(req.SalesMaster, req.XqOrderNo, req.XqOrderType);

            //销售明细
            if (req.SalesDetail != null)
            {
                // A null or empty detail list leaves the staged sheet with a master row and
                // payment rows only.
                if (req.SalesDetail.Count > 0)
                {
                    foreach (var obj in req.SalesDetail)
                    {
                        AbsSaleReDI.Create(req.MELROVANCustId).InsertSalessDetailbak(obj);
                    }
                }
            }

            //支付明细
            if (req.SalesPayDetail != null)
            {
                if (req.SalesPayDetail.Count > 0)
                {
                    foreach (var obj in req.SalesPayDetail)
                    {
                        // For the points row, the staged copy carries the master's DeductJf and
                        // uses VipNo as TradeNo. This changes the request's own row objects, so
                        // the caller sees the rewritten values afterwards.
                        if (!string.IsNullOrWhiteSpace(obj.PayName) && obj.PayName.Equals("积分支付"))
                        {
                            obj.DeductJf = req.SalesMaster.DeductJf.ToString();
                            obj.TradeNo = req.SalesMaster.VipNo;
                        }
                        AbsSaleReDI.Create(req.MELROVANCustId).InsertPayssDetailBak(obj);
                    }
                }
            }
        }

        private void InsertTempTable(MaPrInsertPosSaleReReq req, string MELROVANCustId = null)
        {
            // Uses the explicit cust id when it is given, otherwise the request's own. The repair
            // methods build requests without one and supply it through ExecuteOrder. A single
            // provider instance serves all the writes.
            var dataProvider = AbsSaleReDI.Create(string.IsNullOrWhiteSpace(MELROVANCustId) ? req.MELROVANCustId : MELROVANCustId);
            // Same delete-then-insert pattern as staging, but on the main sale tables.
            // ExecuteOrder writes them just before running InsertSaleRe.
            dataProvider.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_master");
            dataProvider.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_detail");
            dataProvider.Delete2(req.SalesMaster.SheetNo, "ma_t_payss_detail");
            dataProvider.InsertSalessMaster(req.SalesMaster);
            //销售明细
            if (req.SalesDetail != null)
            {
                if (req.SalesDetail.Count > 0)
                {
                    foreach (var obj in req.SalesDetail)
                    {
                        dataProvider.InsertSalessDetail(obj);
                    }
                }
            }

            //支付明细
            if (req.SalesPayDetail != null)
            {
                if (req.SalesPayDetail.Count > 0)
                {
                    foreach (var obj in req.SalesPayDetail)
                    {
                        // Same points-row rewrite as in staging, so a row replayed from the _bak
                        // tables already holds these values when it is written again.
                        if (!string.IsNullOrWhiteSpace(obj.PayName) && obj.PayName.Equals("积分支付"))
                        {
                            obj.DeductJf = req.SalesMaster.DeductJf.ToString();
                            obj.TradeNo = req.SalesMaster.VipNo;
                        }
                        dataProvider.InsertPayssDetail(obj);
                    }
                }
            }
        }


        private List<TransResp1> GetInsertTempTableParms(MaPrInsertPosSaleReReq req)
        {
            // Builds the statement parameters for the same sequence InsertTempTable runs, without
            // executing them: three deletes, the master insert, one entry per detail row, and
            // possibly several per payment row, hence AddRange. Deletes come before inserts in the
            // list.
            List<TransResp1> result = new List<TransResp1>();
            result.Add(AbsSaleReDI.Create(req.MELROVANCustId).GetDeleteParms(req.SalesMaster.SheetNo, "ma_t_saless_master"));
            result.Add(AbsSaleReDI.Create(req.MELROVANCustId).GetDeleteParms(req.SalesMaster.SheetNo, "ma_t_saless_detail"));
            result.Add(AbsSaleReDI.Create(req.MELROVANCustId).GetDeleteParms(req.SalesMaster.SheetNo, "ma_t_payss_detail"));
            result.Add(AbsSaleReDI.Create(req.MELROVANCustId).GetInsertSalessMasterParms(req.SalesMaster));
            //销售明细
            if (req.SalesDetail != null)
            {
                if (req.SalesDetail.Count > 0)
                {
                    foreach (var obj in req.SalesDetail)
                    {
                        result.Add(AbsSaleReDI.Create(req.MELROVANCustId).GetInsertSalessDetailParms(obj));
                    }
                }
            }

            //支付明细
            if (req.SalesPayDetail != null)
            {
                if (req.SalesPayDetail.Count > 0)
                {
                    foreach (var obj in req.SalesPayDetail)
                    {
                        result.AddRange(AbsSaleReDI.Create(req.MELROVANCustId).GetInsertPayssDetailParms(obj));
                    }
                }
            }

            return result;
        }

        public void RepairTheOrderThatAppFailedToCallXQDWT(string MELROVANCustId)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT", " 开始执行：");
            // In ZT mode the ZT repair runs instead and returns early, so
            // RepairTransportVipOrderToERPTimeOut at the end is reached only in the other mode.
            if (HttpRequestZT.IsCyraVia())
            {
                RepairTheOrderThatAppFailedToCallXQDWT_ZT(MELROVANCustId);
                return;
            }
            // Walks every staged master. A sheet whose main master exists with UpFlag "1" is
            // skipped; a missing main master or any other UpFlag is retried.
            var data = AbsSaleReDI.Create(MELROVANCustId).GetAllMasterBakData();
            if (data == null) return;
            foreach (var item in data)
            {
                var ma_t_saless_masterModel = AbsSaleReDI.Create(MELROVANCustId).GetMasterBySheetNo(item.SheetNo);
                if (ma_t_saless_masterModel != null)
                {
                    if (ma_t_saless_masterModel?.UpFlag == "1")
                    {
                        continue;
                    }
                }

                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT", " 开始处理单据:"+item.SheetNo);

                    var detailBakList = AbsSaleReDI.Create(MELROVANCustId).GetDetailBakBySheetNo(item.SheetNo);
                    var payDetailBakList = AbsSaleReDI.Create(MELROVANCustId).GetPayDetailBakBySheetNo(item.SheetNo);
                    // The pay info is requested with the staged XqBranchLoginNumber. A null cust
                    // id becomes 0 through the ?? "0". A non-numeric one throws FormatException,
                    // which the catch below handles, so only this sheet is skipped.
                    var req = new XQPayInfoReq
                    {
                        AppToXiangQianOrderNo = item.XqBranchLoginNumber,
                        BranchNo = item.BranchNo,
                        CustId = Convert.ToInt32(MELROVANCustId ?? "0"),
                        Flag = "DWT",
                    };
                    // Only a response with Success, a SUCCESS status and non-null Data leads to a
                    // write. Otherwise the sheet stays staged for the next run.
                    var response = GetXiangQianPayInfoDI.Instance.GetBossData3<XQPayInfoReq, MaTPayssDetailReq>(req, MELROVANCustId, item.BranchNo);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:MaPrInsertPosSaleReCore.RepairTheOrderThatAppFailedToCallXQ :", "请求Req：" + JsonConvert.SerializeObject(req) + ",调用店务通享钱：Resp:" + JsonConvert.SerializeObject(response));

                    if (response.Success)
                    {
                        if (response.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
                        {
                            if (response.Data != null)
                            {
                                var temppayDetailBakList = new List<MaTPayssDetailReq>();
                                // Only two staged payment rows are kept. The first with FreeFlag
                                // "1" is copied as staged. The first with FreeFlag "0" receives
                                // the amounts, PayWay and TradeNo from the response. Without a
                                // FreeFlag "0" row the sheet is skipped, and that continue also
                                // skips the one-second pause.
                                var xq_PayMach = payDetailBakList?.Where(r => r.FreeFlag == "1").FirstOrDefault();
                                var diling_MatPayssDetailBak = payDetailBakList?.Where(r => r.FreeFlag == "0").FirstOrDefault();
                                if (diling_MatPayssDetailBak == null)
                                {
                                    continue;
                                }
                                if(xq_PayMach!=null)
                                {
                                    temppayDetailBakList.Add(xq_PayMach);
                                }
                                diling_MatPayssDetailBak.PlatformDiscountAmount = response.Data.PlatformDiscountAmount;
                                diling_MatPayssDetailBak.ShopDiscountAmount = response.Data.ShopDiscountAmount;
                                diling_MatPayssDetailBak.UserAmount = response.Data.UserAmount;
                                diling_MatPayssDetailBak.PayWay = response.Data?.PayWay;
                                diling_MatPayssDetailBak.TradeNo = response.Data?.TradeNo;
                                diling_MatPayssDetailBak.PayAmt = response.Data.PayAmt;
                                temppayDetailBakList.Add(diling_MatPayssDetailBak);
                                // The rebuilt master copies only the listed staged fields, so
                                // fields such as NewJf keep their defaults. ExecuteOrder's
                                // stored-result check still prevents a second write when the sheet
                                // already has an outcome, and its return value is ignored.
                                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT享钱MaPrInsertPosSaleReCore.InsertRealSale begin:", "temppayDetailBakList:" + JsonConvert.SerializeObject(temppayDetailBakList));
                                
                                //提交订单信息
                                ExecuteOrder(new MaPrInsertPosSaleReReq
                                {
                                    SalesMaster = new MaTSalessMasterReq
                                    {
                                        BranchNo =item.BranchNo,
                                        CashierNo = item.CashierNo,
                                        CashNo =item.CashNo,
                                        Memo =item.Memo,
                                        OperDate =item.OperDate,
                                        SaleAmt = item.SaleAmt,
                                        SaleWay = item.SaleWay,
                                        SheetNo =item.SheetNo,
                                        SourceSheetNo =item.SourceSheetNo ,
                                        UpFlag =item.UpFlag,
                                        VipNo =item.VipNo,
                                    },
                                    SalesDetail = detailBakList,
                                    SalesPayDetail = temppayDetailBakList
                                }, MELROVANCustId);
                            }
                        }
                    }
                    // Pauses one second after each sheet that reaches this point. Sheets left by
                    // continue move on at once.
                    Thread.Sleep(1000);
                }
                catch (Exception e)
                {
                    // The error is logged with its stack trace, and the loop goes on to the next
                    // sheet.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "DWT享钱MaPrInsertPosSaleReCore.Process", "错误：" + e.StackTrace + e.Message);
                    continue;
                }
            }
            // Runs after all staged sheets, on the same thread.
            RepairTransportVipOrderToERPTimeOut(MELROVANCustId);//暂时加到这里 没找到合适的线程帮忙执行
        }

        public void RepairTransportVipOrderToERPTimeOut(string MELROVANCustId)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:RepairTransportVipOrderToERPTimeOut", " 开始执行：");
            var dataProvider = AbsSaleReDI.Create(MELROVANCustId);
            // Sheets reported by GetTransportVipOrderToERPFail are rerun through InsertSaleRe
            // directly. This path has neither the per-sheet lock, nor the stored-result check, nor
            // the rewrite of the main tables that ExecuteOrder adds.
            var sheetNos = dataProvider.GetTransportVipOrderToERPFail();
            if (sheetNos == null) return;
            foreach (var model in sheetNos)
            {
                try
                {
                    object[] msg = new object[6];
                    // InsertSaleRe fills the six-slot array by ref. The sheet's stored result is
                    // then replaced with the new outcome, using the same slot layout as
                    // SaveProcessResult.
                    dataProvider.InsertSaleRe(model.SheetNo, ref msg);
                    dataProvider.DeleteOrderResult(model.SheetNo);
                    dataProvider.InsertOrderResult(new OrderResultResponse
                    {
                        SheetNo = model.SheetNo,
                        FlowNo = msg[0]?.ToString(),
                        VipNo = msg[1]?.ToString(),
                        NewJf = msg[2]?.ToString(),
                        TotalJf = msg[3]?.ToString(),
                        Ret = msg[4]?.ToString(),
                        Msg = msg[5]?.ToString()
                    });
                    Thread.Sleep(1000);
                }
                catch (Exception e)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:RepairTransportVipOrderToERPTimeOut", "错误：" + e.StackTrace +e.Message);
                    continue;
                }
            }
        }

        public void RepairTheOrderThatAppFailedToCallXQDWT_ZT(string MELROVANCustId)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT_ZT", " 开始执行：");
            // Same sheet selection and FreeFlag rebuilding as the non-ZT repair, with two extra
            // steps before the write: coupon consumption and the upload to ZT. The master also
            // carries userId taken from the staged member_id.
            var data = AbsSaleReDI.Create(MELROVANCustId).GetAllMasterBakData();
            if (data == null) return;
            foreach (var item in data)
            {
                var ma_t_saless_masterModel = AbsSaleReDI.Create(MELROVANCustId).GetMasterBySheetNo(item.SheetNo);
                if (ma_t_saless_masterModel != null)
                {
                    if (ma_t_saless_masterModel?.UpFlag == "1")
                    {
                        continue;
                    }
                }

                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT_ZT", " 开始处理单据:" + item.SheetNo);

                    var detailBakList = AbsSaleReDI.Create(MELROVANCustId).GetDetailBakBySheetNo(item.SheetNo);
                    var payDetailBakList = AbsSaleReDI.Create(MELROVANCustId).GetPayDetailBakBySheetNo(item.SheetNo);

                    //补充优惠信息
                    //通过享钱接口补充优惠信息
                    var req = new XQPayInfoReq
                    {
                        AppToXiangQianOrderNo = item.XqBranchLoginNumber,
                        BranchNo = item.BranchNo,
                        CustId = Convert.ToInt32(MELROVANCustId ?? "0"),
                        Flag = "DWT",
                    };
                    var response = GetXiangQianPayInfoDI.Instance.GetBossData3<XQPayInfoReq, MaTPayssDetailReq>(req, MELROVANCustId, item.BranchNo);
                    LogWriter.Current.WriteText(AllowLogType.Debug, "RepairTheOrderThatAppFailedToCallXQDWT_ZT:", "请求Req：" + JsonConvert.SerializeObject(req) + ",调用店务通享钱：Resp:" + JsonConvert.SerializeObject(response));
                    if (response.Success)
                    {
                        if (response.StatusNo == ((int)ReturnEnum.SUCCESS).ToString())
                        {
                            if (response.Data != null)
                            {
                                var temppayDetailBakList = new List<MaTPayssDetailReq>();
                                var xq_PayMach = payDetailBakList?.Where(r => r.FreeFlag == "1").FirstOrDefault();
                                var diling_MatPayssDetailBak = payDetailBakList?.Where(r => r.FreeFlag == "0").FirstOrDefault();
                                if (diling_MatPayssDetailBak == null)
                                {
                                    continue;
                                }
                                if(xq_PayMach!=null)
                                {
                                    temppayDetailBakList.Add(xq_PayMach);
                                }
                                diling_MatPayssDetailBak.PlatformDiscountAmount = response.Data.PlatformDiscountAmount;
                                diling_MatPayssDetailBak.ShopDiscountAmount = response.Data.ShopDiscountAmount;
                                diling_MatPayssDetailBak.UserAmount = response.Data.UserAmount;
                                diling_MatPayssDetailBak.PayWay = response.Data?.PayWay;
                                diling_MatPayssDetailBak.TradeNo = response.Data?.TradeNo;
                                diling_MatPayssDetailBak.PayAmt = response.Data.PayAmt;
                                temppayDetailBakList.Add(diling_MatPayssDetailBak);
                                LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT_ZT.InsertRealSale begin:", "temppayDetailBakList:" + JsonConvert.SerializeObject(temppayDetailBakList));
                                
                                //提交优惠券
                                var request = new MaPrInsertPosSaleReReq
                                {
                                    SalesMaster = new MaTSalessMasterReq
                                    {
                                        BranchNo = item.BranchNo,
                                        CashierNo = item.CashierNo,
                                        CashNo = item.CashNo,
                                        Memo = item.Memo,
                                        OperDate = item.OperDate,
                                        SaleAmt = item.SaleAmt,
                                        SaleWay = item.SaleWay,
                                        SheetNo = item.SheetNo,
                                        SourceSheetNo = item.SourceSheetNo,
                                        UpFlag = item.UpFlag,
                                        VipNo = item.VipNo,
                                        userId = item.member_id
                                    },
                                    SalesDetail = detailBakList,
                                    SalesPayDetail = temppayDetailBakList
                                };
                                // Coupons are consumed from the full staged payment list, not from
                                // the rebuilt two-row list, so coupon rows dropped from the sale
                                // are still confirmed. A failed consumption throws, and the catch
                                // skips the sheet.
                                CyraViaConsumeCoupon(payDetailBakList, request.SalesMaster);


                                //中台上报订单
                                Tuple<bool, string, UploadOrderRespose> uploadDwt = string.IsNullOrWhiteSpace(request?.SalesMaster?.VipNo) ? new Tuple<bool, string, UploadOrderRespose>(true, "", null) : HttpRequestZT.CreateInstance().CyraViaOrderUploadDWT(request, request.SalesMaster.SheetNo, request.SalesMaster.userId, request.SalesMaster.CashierNo);
                                // A failed upload skips the sheet without writing and without the
                                // pause, so the sheet is retried on a later run.
                                if (!uploadDwt.Item1) continue;
                                LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:上传订单返回结果 线下写单:", " cyraViaOrderNo 2:" + request.SalesMaster.SheetNo + " uploadOrderResult " + JsonConvert.SerializeObject(uploadDwt) + " ");
                                // NewJf from the upload goes into the master before the write; a
                                // null upload result gives 0.
                                request.SalesMaster.NewJf = Convert.ToInt32(uploadDwt.Item3?.integral);
                                ExecuteOrder(request, MELROVANCustId);
                            }
                        }
                    }
                    Thread.Sleep(1000);
                }
                catch (Exception e)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "RepairTheOrderThatAppFailedToCallXQDWT_ZT", "错误：" + e.StackTrace + e.Message);
                    continue;
                }
            }
        }

        /// <summary>
        ///  再次写单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> ExecuteOrder(MaPrInsertPosSaleReReq req, string MELROVANCustId = null)
        {
            var result = new ReturnModel<MaPrInsertPosSaleReResp>
            {
                Data = new MaPrInsertPosSaleReResp()
            };
            // Holds the per-sheet lock across the check, the table rewrite, InsertSaleRe and the
            // save. Together with the stored-result check, this makes repeated calls for one
            // SheetNo write at most once: once any result is saved, including a Ret "0" failure
            // from a charge step, later calls return it.
            Monitor.Enter(LockHelper.GetLock(req.SalesMaster.SheetNo));
            try
            {
                // The cust id passed in wins when it is not blank; otherwise the request's own is
                // used. The same choice is repeated for each data call below.
                var orderResultResponse = AbsSaleReDI.Create(string.IsNullOrWhiteSpace(MELROVANCustId) ? req.MELROVANCustId : MELROVANCustId).GetOrderResult(req?.SalesMaster?.SheetNo);
                if (orderResultResponse != null)
                {
                    if (orderResultResponse.Ret == "0")
                    {
                        return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(new MaPrInsertPosSaleReResp
                        {
                            FlowNo = orderResultResponse.FlowNo,
                            Ret = orderResultResponse.Ret,
                            Msg = orderResultResponse.Msg,
                            NewJf = orderResultResponse.NewJf,
                            TotalJf = orderResultResponse.TotalJf,
                            VipNo = orderResultResponse.VipNo
                        }).CommonResult3(orderResultResponse.Msg).CommonResult5("");
                    }
                    return result.SuccessResult1().SuccessResult2(new MaPrInsertPosSaleReResp
                    {
                        FlowNo = orderResultResponse.FlowNo,
                        Ret = orderResultResponse.Ret,
                        Msg = orderResultResponse.Msg,
                        NewJf = orderResultResponse.NewJf,
                        TotalJf = orderResultResponse.TotalJf,
                        VipNo = orderResultResponse.VipNo
                    }).SuccessResult3("接口已经调用成功，不能再次调用").SuccessResult5("1");
                }

                // Order of steps: rewrite the main sale tables, run InsertSaleRe on the sheet,
                // then save its outcome. Saving before returning is what makes the next call for
                // this sheet take the early return above.
                InsertTempTable(req, string.IsNullOrWhiteSpace(MELROVANCustId) ? req.MELROVANCustId : MELROVANCustId);
                // InsertSaleRe fills six slots: 0 FlowNo, 1 VipNo, 2 NewJf, 3 TotalJf, 4 Ret, 5
                // Msg. Slots it leaves empty stay null and map to null fields.
                object[] msg = new object[6];
                AbsSaleReDI.Create(string.IsNullOrWhiteSpace(MELROVANCustId) ? req.MELROVANCustId : MELROVANCustId).InsertSaleRe(req.SalesMaster.SheetNo, ref msg);
                SaveProcessResult(string.IsNullOrWhiteSpace(MELROVANCustId) ? req.MELROVANCustId : MELROVANCustId, req.SalesMaster.SheetNo, msg);

                var orderResultResponseNew = new MaPrInsertPosSaleReResp();
                orderResultResponseNew.FlowNo = msg[0]?.ToString();
                orderResultResponseNew.VipNo = msg[1]?.ToString();
                orderResultResponseNew.NewJf = msg[2]?.ToString();
                orderResultResponseNew.TotalJf = msg[3]?.ToString();
                orderResultResponseNew.Ret = msg[4]?.ToString();
                orderResultResponseNew.Msg = msg[5]?.ToString();
                // Ret "0" is reported as ERROR_BUSISESS with InsertSaleRe's message. Any other
                // Ret, including null, counts as success.
                if (orderResultResponseNew.Ret == "0")
                {
                    return result.CommonResult1(ReturnEnum.ERROR_BUSISESS).CommonResult2(orderResultResponseNew).CommonResult3(orderResultResponseNew.Msg).CommonResult5("");
                }
                return result.SuccessResult1().SuccessResult2(orderResultResponseNew).SuccessResult3("成功").SuccessResult5(1);
            }
            catch (Exception e)
            {
                // An exception raised before SaveProcessResult saves nothing, so the next call for
                // the sheet tries the whole write again.
                ResultException(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.SalesMaster.SheetNo));
            }
        }

        /// <summary>
        /// 获取退单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetReturnBill(GetReturnBillReq req)
        {
            var result = new ReturnModel<object>
            {
                Data = new List<object>()
            };
            try
            {
                // The first table of the returned DataSet is serialised and parsed back into a
                // generic JSON value, so the caller gets one object per row, keyed by column name.
                // A null Data or a missing table throws, and the catch passes the error to
                // DBHelper.ResultException.
                var dt = AbsSaleReDI.Create(req.MELROVANCustId).GetReturnBill(req);
                object data = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dt.Data.Tables[0]));
                return result.SuccessResult1().SuccessResult2(data).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }

        /// <summary>
        /// 获取退单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetReturnBillDetail(GetReturnBillDetailReq req)
        {
            List<object> detail = new List<object>();
            List<object> payDetail = new List<object>();

            ReturnModel<object> result = new ReturnModel<object>
            {
                Data = new
                {
                    detail = detail,
                    payDetail = payDetail,
                }
            };

            try
            {
                var dt = AbsSaleReDI.Create(req.MELROVANCustId).GetReturnBillDetail(req);
                // Table 0 holds the detail rows and table 1 the payment rows. A null DataSet
                // serialises to "null", which parses back to null, so the ?? falls back to the
                // empty list. A DataSet with fewer than two tables throws instead and reaches the
                // catch.
                object detailData = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dt?.Data?.Tables[0])) ?? detail;
                object payDetailData = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(dt?.Data?.Tables[1])) ?? payDetail;
                return result.SuccessResult1().SuccessResult2(new
                {
                    detail = detailData,
                    payDetail = payDetailData,
                }).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
