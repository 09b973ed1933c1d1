/*
 * Stages a merchant-assistant sale in database tables for two operations, both keyed by SheetNo.
 * Refund2 validates the request and locks on the sheet. It then rewrites the master, detail and
 * pay rows and runs InsertSaleRe to get a six-value result, which it stores and maps into the
 * response. When returnModel carries the Fail status, it then either returns card and 享钱支付 money
 * on the CyraVia platform, or elsewhere reverses the member-card cost. PayOrder1 checks the branch
 * for some product codes, rejects sheets already processed, and rewrites the _bak copies of the
 * sale and its vip cost rows.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.Bill;
using System.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// Entry points for the merchant assistant's refund and payment-order requests. Both key all
    /// work on the sale's SheetNo and write through the AbsSaleReDI instance chosen by MELROVANCustId.
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> Refund2(MaPrVipCostAndPayReq req)
        {
            ReturnModel<MaPrInsertPosSaleReResp> returnModel = new ReturnModel<MaPrInsertPosSaleReResp>();
            // sheetNo and salesMaster come from the same null-conditional chain, so any missing
            // link gives null here, and the SheetNo check below returns before salesMaster is
            // dereferenced.
            string sheetNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo;
            MaTSalessMasterReq salesMaster = req?.MaPrInsertPosSaleModel?.SalesMaster; //销售单主表
            if (salesMaster != null)
            {
                // Trimmed before the AppSheetNo check, so a value of only spaces counts as empty
                // there, and the trimmed form is what gets stored and sent to CyraVia.
                salesMaster.AppSheetNo = salesMaster.AppSheetNo?.Trim();
            }

            if (string.IsNullOrEmpty(sheetNo))
            {
                return CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), "SheetNo参数不能为空");
            }
            //中泰传AppSheetNo
            if (HttpRequestZT.IsCyraVia() && !string.IsNullOrEmpty(salesMaster.VipNo) && string.IsNullOrEmpty(salesMaster.AppSheetNo))
            {
                // On CyraVia, a sale with a VipNo must carry AppSheetNo because the CyraVia refund
                // and upload calls below pass it; sales without VipNo do not need it.
                return CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), "AppSheetNo参数不能为空");
            }
            // Locks on the object LockHelper gives for this sheet number, so requests that get the
            // same object run one at a time; the lock statement releases it on every return and on
            // exceptions.
            lock (LockHelper.GetLock(sheetNo))
            {
                try
                {
                    //删掉所有中间表，以及相关的t_payss_detail
                    AbsSaleReDI absSaleReDI = AbsSaleReDI.Create(req.MELROVANCustId);
                    // Clearing the three staging tables for this sheet first means a repeated
                    // refund call replaces the earlier rows instead of adding duplicates,
                    // including pay rows left from an earlier attempt.
                    absSaleReDI.Delete2(sheetNo, "ma_t_saless_master");
                    absSaleReDI.Delete2(sheetNo, "ma_t_saless_detail");
                    absSaleReDI.Delete2(sheetNo, "ma_t_payss_detail");


                    absSaleReDI.InsertSalessMaster(salesMaster);

                    // Null or empty detail and pay lists are allowed; then only the master row is
                    // staged.
                    if (req.MaPrInsertPosSaleModel.SalesDetail != null && req.MaPrInsertPosSaleModel.SalesDetail.Count > 0)
                    {
                        foreach (MaTSalessDetailReq item in req.MaPrInsertPosSaleModel.SalesDetail)
                        {
                            absSaleReDI.InsertSalessDetail(item);
                        }
                    }

                    if (req.MaPrInsertPosSaleModel.SalesPayDetail != null && req.MaPrInsertPosSaleModel.SalesPayDetail.Count > 0)
                    {
                        foreach (MaTPayssDetailReq item in req.MaPrInsertPosSaleModel.SalesPayDetail)
                        {
                            // For a pay line named exactly 积分支付, the master's DeductJf and VipNo
                            // are copied into DeductJf and TradeNo before the row is stored; other
                            // pay lines are stored as received.
                            if (!string.IsNullOrWhiteSpace(item.PayName) && item.PayName.Equals("积分支付"))
                            {
                                item.DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf.ToString();
                                item.TradeNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo;
                            }
							absSaleReDI.InsertPayssDetail(item);
                        }
                    }

                    // InsertSaleRe fills the six slots by ref in a fixed order: 0 FlowNo, 1 VipNo,
                    // 2 NewJf, 3 TotalJf, 4 Ret, 5 Msg. Any slot left null becomes a null string
                    // below.
                    object[] resObjArr = new object[6];
                    absSaleReDI.InsertSaleRe(salesMaster.SheetNo, ref resObjArr);

                    // Deleting first keeps one result row per sheet, even when the refund is
                    // repeated.
                    absSaleReDI.DeleteOrderResult(sheetNo);
                    absSaleReDI.InsertOrderResult(new OrderResultResponse()
                    {
                        SheetNo = sheetNo,
                        FlowNo = resObjArr[0]?.ToString(),
                        VipNo = resObjArr[1]?.ToString(),
                        NewJf = resObjArr[2]?.ToString(),
                        TotalJf = resObjArr[3]?.ToString(),
                        Ret = resObjArr[4]?.ToString(),
                        Msg = resObjArr[5]?.ToString()
                    });

                    MaPrInsertPosSaleReResp reResp = new MaPrInsertPosSaleReResp();
                    reResp.FlowNo = resObjArr[0]?.ToString();
                    reResp.VipNo = resObjArr[1]?.ToString();
                    reResp.NewJf = resObjArr[2]?.ToString();
                    reResp.TotalJf = resObjArr[3]?.ToString();
                    reResp.Ret = resObjArr[4]?.ToString();
                    reResp.Msg = resObjArr[5]?.ToString();

                    // Ret "0" is what marks the refund as failed here. The failure still carries
                    // reResp, and processing goes on to the steps below instead of returning.
                    if (reResp.Ret == "0")
                    {
                        CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), $"退款失败:{reResp.Msg}", reResp);
                    }

                    if (HttpRequestZT.IsCyraVia())
                    {
                        if (!string.IsNullOrEmpty(salesMaster.VipNo))
                        {
                            // Money is returned only when returnModel's StatusNo equals the Fail
                            // code at this point; otherwise nothing more runs on this branch.
                            if (returnModel.StatusNo == EnumInterfaceReturnCode.Fail.GetHashCode().ToString())
                            {
                                // hyRetStr collects successes and msgStr collects failures. Each
                                // entry starts with the full-width '；' so the leading one can be
                                // trimmed later.
                                string hyRetStr = string.Empty;
                                string msgStr = string.Empty;
                                foreach (MaTPayssDetailReq item in req.MaPrInsertPosSaleModel.SalesPayDetail)
                                {
                                    if (!string.IsNullOrWhiteSpace(item.PayName))
                                    {
                                        if (item.PayName.Contains("会员卡"))
                                        {
                                            // The amount is sent in hundredths: a PayAmt of 12.34
                                            // becomes 1234, and the int cast drops anything
                                            // smaller. A CardSource of "1" maps to "2" and any
                                            // other value maps to "1"; the line's vip_no and
                                            // userId go along.
                                            Tuple<int, string> prePayRet = HttpRequestZT.CreateInstance().CyraViaVipPrePayReturnMoney(salesMaster.AppSheetNo, (int)(item.PayAmt * 100), "0", salesMaster.BranchNo, salesMaster.CashierNo, item.vip_no, "2", item.CardSource == "1" ? "2" : "1", item.userId);
                                            if (prePayRet.Item1 == 0)
                                            {
                                                hyRetStr += ("；退款成功");
                                            }
                                            else
                                            {
                                                msgStr += ("；退款失败:" + prePayRet.Item2);
                                            }
                                        }
                                        else if (item.PayName.Contains("享钱支付"))
                                        {
                                            // This refund to the original channel passes empty
                                            // member fields and "0" where the card call passes its
                                            // mapped card source.
                                            Tuple<int, string> prePayRet = HttpRequestZT.CreateInstance().CyraViaVipPrePayReturnMoney(salesMaster.AppSheetNo, (int)(item.PayAmt * 100), "0", salesMaster.BranchNo, salesMaster.CashierNo, "", "", "0", "");
                                            if (prePayRet.Item1 == 0)
                                            {
                                                hyRetStr += ("；原路退款成功");
                                            }
                                            else
                                            {
                                                msgStr += ("；原路退款失败:" + prePayRet.Item2);
                                            }
                                        }
                                    }
                                }

                                // Any failure decides the outcome, with messages joined successes
                                // first. Example: one card refund succeeds and one 享钱支付 refund
                                // fails with x, giving "退款成功；原路退款失败:x". When every call succeeds,
                                // or no pay line matches, the ERP upload runs instead.
                                if (!string.IsNullOrWhiteSpace(msgStr))
                                {
                                    if (!string.IsNullOrWhiteSpace(hyRetStr))
                                    {
                                        msgStr = hyRetStr.TrimStart('；') + msgStr;
                                    }
                                    else
                                    {
                                        msgStr = msgStr.TrimStart('；');
                                    }

                                    CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), msgStr, reResp);
                                }
                                else
                                {
                                    // Uploads the refund order with the sale's detail lines. When
                                    // the code is Success and data is present, NewJf and TotalJf
                                    // in reResp are replaced by the returned returnIntegration and
                                    // curScore.
                                    CyraViaResponseResult<refundOrderResponse> res = HttpRequestZT.CreateInstance().CyraViaUploadErpRefundOrder(salesMaster.AppSheetNo, salesMaster.BranchNo, salesMaster.CashierNo, req.MaPrInsertPosSaleModel.SalesDetail);
                                    if (res.code == EnumInterfaceReturnCode.Success.GetHashCode() && res.data != null)
                                    {
                                        reResp.NewJf = res.data.returnIntegration.ToString();
                                        reResp.TotalJf = res.data.curScore.ToString();
                                    }
                                    else
                                    {
                                        // The money refunds went through but the upload did not,
                                        // so the message says so and still carries reResp.
                                        CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), $"订单退款成功，上传失败:{res.msg}", reResp);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside the CyraVia platform, the member-card cost is reversed only
                        // when there is an order number and a card number, and only when
                        // returnModel already carries the Fail status. Its result is logged and
                        // does not change what this method returns.
                        if (!string.IsNullOrWhiteSpace(req?.MaPrInsertVipCostModel?.OrderNo))//单据有不走会员支付的情况，不需要走退款逻辑
                        {
                            if (!string.IsNullOrWhiteSpace(req?.MaPrInsertVipCostModel?.CardNo))//调了删卡接口，但是没调下单接口 
                            {
                                //退款失败需要退会员卡消费
                                if (returnModel.StatusNo == EnumInterfaceReturnCode.Fail.GetHashCode().ToString())
                                {
                                    // SaleWay is set to "B" on the request's own vip cost model
                                    // before the reversal call, so the caller's object is changed
                                    // too.
                                    req.MaPrInsertVipCostModel.SaleWay = "B";
                                    ReturnModel<string> returnModel2 = AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCostRefund(req.MaPrInsertVipCostModel, null);
                                    LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:新版Refund:", "扣款response:" + JsonConvert.SerializeObject(returnModel2));
                                }
                            }
                        }
                    }

                    // reResp is attached only when returnModel.Success holds; otherwise the model
                    // goes back with the status and message of the last Fail call.
                    if (returnModel.Success)
                    {
                        CommonDealReturnModel.Success(returnModel, reResp, 1);
                    }
                    return returnModel;
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the CyraVia or vip cost calls, is logged
                    // under the method name and turned into a ProgramError failure with the
                    // exception message and no reResp.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                    return CommonDealReturnModel.Fail<MaPrInsertPosSaleReResp>(returnModel, EnumInterfaceReturnCode.ProgramError.GetHashCode().ToString(), $"退款失败:{ex.Message}");
                }
            }
        }

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> PayOrder1(MaPrVipCostAndPayReq req)
        {
            ReturnModel<object> returnModel = new ReturnModel<object>();
            // Unlike Refund2, no lock is taken here, so two PayOrder1 calls for the same sheet can
            // interleave.
            string sheetNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo;
            if (string.IsNullOrEmpty(sheetNo))
            {
                return CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.MissingRequiredParameters.GetHashCode().ToString(), "SheetNo参数不能为空");
            }

            try
            {
                // Only for product codes "2" and "27" must the configured shop code and the
                // order's BranchNo, both trimmed, pass CheckMidBrAndOrderBrForYs; other products
                // skip the branch check.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "2" || SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "27")
                {
                    string msBranchNo = SystemSetConfigHelper.Current.SystemSetModel?.ShopInfo?.ShopInfoSet?.ShopCode;
                    if (!new BusinessPromotion().CheckMidBrAndOrderBrForYs(msBranchNo?.Trim(), req.MaPrInsertPosSaleModel.SalesMaster.BranchNo?.Trim()))
                    {
                        return CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.ProgramError.GetHashCode().ToString(), "请确定交易机构是否可用或为上传机构下属的远程pos或仓库");
                    }
                }

                AbsSaleReDI absSaleReDI = AbsSaleReDI.Create(req.MELROVANCustId);
                // A sheet that IsOrderProcessed1 reports as processed is rejected with code "13"
                // and a payload whose Ret is "1", so a repeated pay call writes nothing.
                if (absSaleReDI.IsOrderProcessed1(sheetNo))
                {
                    return CommonDealReturnModel.Fail(returnModel, "13", "接口已经调用成功，不能再次调用", new MaPrInsertPosSaleReResp()
                    {
                        Ret = "1"
                    });
                }
                // Clearing the _bak rows first makes a retry replace the earlier copy instead of
                // adding to it.
                absSaleReDI.Delete2(sheetNo, "ma_t_saless_master_bak");
                absSaleReDI.Delete2(sheetNo, "ma_t_saless_detail_bak");
                absSaleReDI.Delete2(sheetNo, "ma_t_payss_detail_bak");

                // The master copy also stores XqOrderNo and XqOrderType from the sale model.
                absSaleReDI.InsertSalessMasterBak(req.MaPrInsertPosSaleModel.SalesMaster, req.MaPrInsertPosSaleModel.XqOrderNo, req.MaPrInsertPosSaleModel.XqOrderType);

                if (req.MaPrInsertPosSaleModel.SalesDetail != null && req.MaPrInsertPosSaleModel.SalesDetail.Count > 0)
                {
                    foreach (MaTSalessDetailReq item in req.MaPrInsertPosSaleModel.SalesDetail)
                    {
                        absSaleReDI.InsertSalessDetailbak(item);
                    }
                }

                if (req.MaPrInsertPosSaleModel.SalesPayDetail != null && req.MaPrInsertPosSaleModel.SalesPayDetail.Count > 0)
                {
                    foreach (MaTPayssDetailReq item in req.MaPrInsertPosSaleModel.SalesPayDetail)
                    {
                        // Same 积分支付 rule as in Refund2: the master's DeductJf and VipNo are copied
                        // into the pay line before it is stored.
                        if (!string.IsNullOrWhiteSpace(item.PayName) && item.PayName.Equals("积分支付"))
                        {
                            item.DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf.ToString();
                            item.TradeNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo;
                        }
                        absSaleReDI.InsertPayssDetailBak(item);
                    }
                }

                // Vip cost rows are cleared through Delete1, not Delete2, then rewritten from the
                // vip cost model and list under this sheet number.
                absSaleReDI.Delete1(sheetNo, "ma_t_saless_vipcost_bak");
                absSaleReDI.InsertSalessVipCostBak(req.MaPrInsertVipCostModel, sheetNo, req.MaPrInsertVipCostList);

                // The success result carries no data, unlike the rejection above, which carries a
                // Ret payload.
                return CommonDealReturnModel.Success(returnModel);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // The raw exception message is the whole failure text here.
                return CommonDealReturnModel.Fail(returnModel, EnumInterfaceReturnCode.ProgramError.GetHashCode().ToString(), ex.Message);
            }
        }
    }
}
