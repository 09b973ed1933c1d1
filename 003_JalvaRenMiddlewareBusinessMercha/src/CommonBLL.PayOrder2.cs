/*
 * PayOrder2 records a PDA sale order and answers with the transfer result for its sheet number.
 * When a member number is given, it first looks up a stored result for the sheet and replays it,
 * then deducts member points and charges the member card as the payment lines require. It then
 * rewrites the sale master, detail and payment rows, calls InsertSaleRe for the transfer, and
 * saves the six output values as the sheet's order result. A flag set around the transfer call
 * lets the exception handler tell a timeout after the database write from other errors.
 */
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        /// <summary>
        /// Returns Fail with "-16" for a missing sheet number or a stored or returned Ret of "0",
        /// the payment call's status on a failed member payment, "-9" on any exception, and Success
        /// otherwise.
        /// </summary>
        public ReturnModel<MaPrInsertPosSaleReResp> PayOrder2(MaPrVipCostAndPayReq req)
        {
            // Deployments set up for CyraVia are handed off completely and skip everything below.
            if (JalvaRen.Middleware.Data.PDA.HttpRequestZT.IsCyraVia())
            {
                return PayOrder2ZT(req);
            }
            ReturnModel<MaPrInsertPosSaleReResp> ret = new ReturnModel<MaPrInsertPosSaleReResp>();
            // Stays true only while InsertSaleRe runs, so the catch block knows the failure
            // happened during the transfer call.
            var hasWriteDb = false;
            try
            {
                // Holds the result of the last member payment call made, which is checked against
                // "-100" after both payment branches.
                var dt = new ReturnModel<string>();
                var vipNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.VipNo;
                var sheetNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo;
                if (string.IsNullOrEmpty(sheetNo))
                {
                    return CommonDealReturnModel.Fail(ret, "-16", "SheetNo参数不能为空");
                }
                // Every order-result read and write and every sale-table write below goes through
                // this one per-customer instance.
                var saleReDI = JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.AbsSaleReDI.Create(req.MELROVANCustId);
                // Only member sales are checked for a stored result or charged; other sales go
                // straight to writing the sale rows.
                if (!string.IsNullOrWhiteSpace(vipNo) &&
                    !string.IsNullOrWhiteSpace(sheetNo))
                {

                    // A stored result exists only if an earlier call for this sheet reached a
                    // save, so a resubmission is answered from it instead of charging again.
                    OrderResultResponse result = saleReDI.GetOrderResult(req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo);
                    //是否已经处理过,已经处理过,直接返回
                    if (result != null)
                    {
                        MaPrInsertPosSaleReResp resp = new MaPrInsertPosSaleReResp()
                        {
                            FlowNo = result.FlowNo,
                            Ret = result.Ret,
                            Msg = result.Msg,
                            NewJf = result.NewJf,
                            TotalJf =result.TotalJf,
                            VipNo = result.VipNo
                        };
                        // A stored Ret of "0" is replayed as a failure with its saved message. Any
                        // other value is replayed as success with a note that the call was already
                        // made.
                        if (result.Ret== "0")// 0表示失败，1表示成功
                        {
                            return CommonDealReturnModel.Fail(ret, "-16", result.Msg, resp);
                        }
                        return CommonDealReturnModel.Success(ret, resp, 1,0,"接口已经调用成功，不能再次调用");

                    }
                    //兼容代码，存在以前的数据
                    var integralPayOk = true;
                    // The points payment line must be named exactly "积分支付". PayAmount comes from
                    // the first such line.
                    if (req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Equals("积分支付")))
                    {
                        var methodParamers = new MaPrVipIntegralPayReq()
                        {
                            CardNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo,
                            BranchNo = req.MaPrInsertPosSaleModel.SalesMaster.BranchNo,
                            CashierNo = req.MaPrInsertPosSaleModel.SalesMaster.CashierNo,
                            DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf,
                            OrderNo = req.MaPrInsertPosSaleModel.SalesMaster.SheetNo,
                            SaleWay = req.MaPrInsertPosSaleModel.SalesMaster.SaleWay,
                            SaleAmount = req.MaPrInsertPosSaleModel.SalesMaster.SaleAmt,
                            PayAmount =req.MaPrInsertPosSaleModel.SalesPayDetail.Where(x=>!string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Equals("积分支付")).ToList().FirstOrDefault()?.PayAmt
                        };

                        dt = JalvaRen.Middleware.Data.MerchantAssistant.VipIntegralPayDI.AbsVipIntegralPayDI.Create(req.MELROVANCustId).InsertVipIntegralPay(methodParamers);
                        JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:PayOrder2:", "会员积分支付    :" + Newtonsoft.Json.JsonConvert.SerializeObject(dt));
                        // "-100" is the success status. Any other status blocks both card
                        // branches, leaving dt holding the points result for the check below.
                        integralPayOk = dt.StatusNo == "-100";
                    }
                    // Card payment applies when any line name contains "会员卡", and only after
                    // points succeeded or were not used.
                    if (integralPayOk && req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayName) && x.PayName.Contains("会员卡") && !string.IsNullOrWhiteSpace(x.PayName))) {
                        dt = JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI.AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
                        JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:PayOrder2:", "会员卡支付:" + Newtonsoft.Json.JsonConvert.SerializeObject(dt));
                    }
                    else if (integralPayOk && req.MaPrInsertPosSaleModel.SalesPayDetail.Any(x => !string.IsNullOrWhiteSpace(x.PayWay) && ( x.PayWay.Contains("D") ) && string.IsNullOrWhiteSpace(x.PayName)))//兼容旧版本
                    {
                        // This branch serves older clients that send PayWay containing "D" and no
                        // PayName. It makes the same InsertVipCost call and runs only when the
                        // branch above did not.
                        dt = JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI.AbsVipCostDI.Create(req.MELROVANCustId).InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
                        JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "PDA:PayOrder2:", "会员卡支付(兼容老版本):" + Newtonsoft.Json.JsonConvert.SerializeObject(dt));
                    }
                    // On a failed member payment, a result with Ret "0" is saved and no sale rows
                    // are written, so a resubmission of this sheet is refused at the stored-result
                    // check.
                    if (dt.StatusNo != "-100")
                    {
                        // The slots follow the InsertSaleRe output order: FlowNo, VipNo, NewJf,
                        // TotalJf, Ret, Msg.
                        object[] o = { "", "", "", "", "0", dt.Message };
                        saleReDI.DeleteOrderResult(sheetNo);
                        saleReDI.InsertOrderResult(new OrderResultResponse { SheetNo = sheetNo, FlowNo = o[0]?.ToString(), VipNo = o[1]?.ToString(), NewJf = o[2]?.ToString(), TotalJf = o[3]?.ToString(), Ret = o[4]?.ToString(), Msg = o[5]?.ToString() });
                        return CommonDealReturnModel.Fail(ret, dt.StatusNo, dt.Message, new MaPrInsertPosSaleReResp { Ret = o[4].ToString(), Msg = dt.Message });
                    }

                }
                //先删除ERP-消费表这些可能存在的数据
                // The sale tables are cleared for this sheet first so that a resubmission replaces
                // earlier rows and does not add duplicates.
                saleReDI.Delete2(sheetNo, "ma_t_saless_master");
                saleReDI.Delete2(sheetNo, "ma_t_saless_detail");
                saleReDI.Delete2(sheetNo, "ma_t_payss_detail");
                //插入消费
                saleReDI.InsertSalessMaster(req.MaPrInsertPosSaleModel.SalesMaster);
                // The master row is written in every case. Detail and payment rows are written
                // only when their lists are non-null and non-empty.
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

                        // A points payment line gets the master's DeductJf and the member number
                        // as TradeNo before it is inserted, which changes the request item itself.
                        if (!string.IsNullOrWhiteSpace(item.PayName) && item.PayName.Equals("积分支付"))//此处为了兼容其他接口的代码
                        {
                            item.DeductJf = req.MaPrInsertPosSaleModel.SalesMaster.DeductJf.ToString();
                            item.TradeNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo;
                        }
             
                        saleReDI.InsertPayssDetail(item);
                    }
                }
                // InsertSaleRe fills these six slots by ref. Index 0 is FlowNo and index 5 is Msg.
                object[] outPutValues = new object[6] ;
                hasWriteDb = true;
                // The flag brackets only this call, so an exception thrown after it returns no
                // longer counts as a transfer timeout.
                saleReDI.InsertSaleRe(sheetNo, ref outPutValues);
                hasWriteDb = false;
                // The stored result is replaced by deleting and then inserting, so each sheet
                // keeps a single saved row holding the latest outcome.
                saleReDI.DeleteOrderResult(sheetNo);
                saleReDI.InsertOrderResult(new OrderResultResponse { SheetNo = sheetNo, FlowNo = outPutValues[0]?.ToString(), VipNo = outPutValues[1]?.ToString(), NewJf = outPutValues[2]?.ToString(), TotalJf = outPutValues[3]?.ToString(), Ret = outPutValues[4]?.ToString(), Msg = outPutValues[5]?.ToString() });
                MaPrInsertPosSaleReResp newObject = new MaPrInsertPosSaleReResp();
                newObject.FlowNo = outPutValues[0]?.ToString();
                newObject.VipNo = outPutValues[1]?.ToString();
                newObject.NewJf = outPutValues[2]?.ToString();
                newObject.TotalJf = outPutValues[3]?.ToString();
                newObject.Ret = outPutValues[4]?.ToString();
                newObject.Msg = outPutValues[5]?.ToString();
                // Ret "0" from the transfer gives Fail with its message and the full response. Any
                // other value, including null, gives Success.
                if (newObject.Ret == "0")// 0表示失败，1表示成功
                {
                    return CommonDealReturnModel.Fail(ret, "-16", newObject.Msg, newObject);
                }
                return CommonDealReturnModel.Success(ret, newObject, 1, 0, "成功");
            }
            catch (Exception ex)
            {
                JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                //超时，网络等异常处理
                if (hasWriteDb)
                {
                    // The special message applies only when the transfer call threw, a payment
                    // line's PayWay trims to "D", and the exception message contains "超时" or
                    // "timeout". The message tells the cashier not to settle again, since the
                    // member payment already went through.
                    if (req?.MaPrInsertPosSaleModel?.SalesPayDetail?.Exists(x => x.PayWay?.Trim() == "D") == true &&
                          (ex.Message.Contains("超时") || ex.Message.Contains("timeout")))
                    {
                        return CommonDealReturnModel.Fail(ret, "-9", "会员支付成功但转单超时，请稍后留意erp是否接收到此单，本单无需重新结算");
                    }
                }
                // All other exceptions return "-9" with the exception message as is.
                return CommonDealReturnModel.Fail(ret, "-9", ex.Message);
            }
        }


    }
}
