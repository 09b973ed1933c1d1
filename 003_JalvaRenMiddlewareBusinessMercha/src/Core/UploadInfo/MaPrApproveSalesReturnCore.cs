/*
 * Approves sales returns and handles sale-ticket payment records, always through an AbsSalesDI
 * created for the request's MELROVANCustId. Upload makes a single call. The two Get methods
 * serialize the first returned DataTable to JSON and parse it back, which turns its rows into JSON
 * objects. Payment insertion has two paths. InsertSaleTicketPay1 records the request with
 * InsertSaleTicketPayBak under a per-sheet lock and an already-inserted check.
 * InsertSaleTicketPay2 builds the optional vip card cost entry and the payment entry and runs them
 * through one ExecuteAll call. RepairTheSaleTicketPayThatAppFailedToCallXQDWT goes through the
 * rows from GetAllSaleTicketPayBakData, queries GetXiangQianPayInfoDI for each row, calls
 * InsertSaleTicketPay2 when a payment is reported, and then deletes the row.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    public class MaPrApproveSalesReturnCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance; it is set on the first read.
        /// </summary>
        private static MaPrApproveSalesReturnCore instanse;

        public static MaPrApproveSalesReturnCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrApproveSalesReturnCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 批核销售退货（取货单）。
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Upload(MaPrApproveSalesReturnReq req)
        {
            // This response is used only if the DI call throws; on success the DI response is
            // returned directly.
            var resp = new ReturnModel<string> { Data = "" };
            try
            {
                // A new AbsSalesDI is created for the customer id on every call, and it receives
                // only OperId and SheetNo.
                return AbsSalesDI.Create(req.MELROVANCustId).ApproveSalesReturn(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                this.ResultException(ref resp, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;

            }

        }


        /// <summary>
        /// Returns the first payment row of a sheet as a JSON object, or a bare object when there
        /// are no rows.
        /// </summary>
        public ReturnModel<object> GetSaleTicketPay(GetSaleTicketPayReq req)
        {

            var result = new ReturnModel<object>() { Data = new object() };
            try
            {
                // Json.NET serializes a DataTable as an array of row objects, so the cast to
                // JArray gives one JObject per row. An empty table makes FirstOrDefault return
                // null, so the method sends back a new object instead. If Data has no tables, the
                // exception is caught below.
                var jaPaysheet = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsSalesDI.Create(req.MELROVANCustId).GetSaleTicketPay(req.SheetNo).Data.Tables[0]));
                return result.SuccessResult1()
                  .SuccessResult2(jaPaysheet?.FirstOrDefault() ?? new object())
                  .SuccessResult3("成功")
                  .SuccessResult4("", "")
                  .SuccessResult5(0) as ReturnModel<object>;
            }
            catch (Exception ex)
            {

                // Failures in this method go to DBHelper.Instance.ResultException with an empty
                // second argument, not to the base-class ResultException that Upload uses. The
                // result is returned after the catch.
                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            return result;



        }


        /// <summary>
        /// Returns every row of the first table, not just the first row.
        /// </summary>
        public ReturnModel<object> GetSaleTicketPayBill(GetSaleTicketPayBillReq req)
        {
            // The default Data here is an empty list, unlike the bare-object default in
            // GetSaleTicketPay.
            var result = new ReturnModel<object> { Data = new List<object>() };
             
            try
            {
                // The parsed value is left as DeserializeObject returns it and is not cast. For a
                // serialized table that value is a JArray holding all the rows.
                var jaPaysheetBill = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsSalesDI.Create(req.MELROVANCustId).GetSaleTicketPayBill(req).Data.Tables[0]));

                return result.SuccessResult1()
                 .SuccessResult2(jaPaysheetBill)

                 .SuccessResult3("成功")
                 .SuccessResult4("", "")
                 .SuccessResult5(0) as ReturnModel<object>;
            }
            catch (Exception ex)
            {

                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            return result;
        }

        /// <summary>
        /// 支付订单插入
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertSaleTicketPay1(InsertSaleTicketPayReq req)
        {
            var result = new ReturnModel<object> { Data = new object() };
            // The check and the insert below both run while holding the object that
            // LockHelper.GetLock returns for this SheetNo. Two callers that get the same lock
            // object therefore cannot run between the check and the insert.
            lock (LockHelper.GetLock(req.SheetNo))
            {
                try
                {
                    // A repeat call for a sheet that is already recorded returns a success-shaped
                    // response whose message says the interface was already called and cannot be
                    // called again. Nothing is inserted a second time.
                    if (AbsSalesDI.Create(req.MELROVANCustId).IsSaleTicketPayInserted(req.SheetNo))
                    {
                        result.SuccessResult1()
                              .SuccessResult2(new object())
                              .SuccessResult3("接口已经调用成功，不能再次调用")
                              .SuccessResult4(GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name)
                              .SuccessResult5(1);
                        return result;
                    }
                    else
                    {
                        // This path only calls InsertSaleTicketPayBak. Unlike
                        // InsertSaleTicketPay2, it builds no vip cost entry and no payment
                        // parameters.
                        AbsSalesDI.Create(req.MELROVANCustId).InsertSaleTicketPayBak(req);
                        return result.SuccessResult1()
                                    .SuccessResult2(new object())
                                    .SuccessResult3("成功")
                                    .SuccessResult4(nameof(InsertSaleTicketPay1), nameof(Upload))
                                    .SuccessResult5(1) as ReturnModel<object>;
                    }

                }
                catch (Exception ex)
                {

                    // Because of the lock statement, the lock is released whether the method
                    // returns from the try block or from this catch.
                    this.ResultException(ref result, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                    return result;
                }

            }



        }

        /// <summary>
        /// 供PDA内部的后台服务调用的
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> InsertSaleTicketPay2(InsertSaleTicketPayReq req)
        {

            var result = new ReturnModel<object> { Data = new object() };
            try
            {

                // Parameter sets are collected first so that the card cost and the payment are
                // passed together to one ExecuteAll call.
                var transResp1s = new List<TransResp1>();

                #region 会员卡消费
                // The card cost entry is added only when CardId is not blank; otherwise the list
                // holds just the payment entry. The request's SheetNo becomes OrderNo, OperId
                // becomes CashierNo, and SaleWay is fixed to A.
                if (!string.IsNullOrWhiteSpace(req.CardId))
                {
                    transResp1s.AddRange(AbsVipCostDI.Create(req.MELROVANCustId).GetInsertVipCostParmList(new MaPrInsertVipCostReq()
                    {
                        BranchNo = req.BranchNo,
                        CardNo = req.CardId,
                        CashierNo = req.OperId,
                        OrderNo = req.SheetNo,
                        PayAmt = req.PayAmount,
                        EncryptBalance = req.EncryptBalance,
                        SaleWay = "A"
                    }));
                }
                #endregion

                //支付信息插入
                transResp1s.Add(AbsSalesDI.Create(req.MELROVANCustId).GetInsertSaleTicketPayParms(req));
                // An exception here skips the success chain and is handled below. The repair loop
                // decides what to do from the Success flag of the returned result.
                ProcessTransHelper2.Create().ExecuteAll(transResp1s);

                return result.SuccessResult1()
                      .SuccessResult2(new object())
                      .SuccessResult3("成功")
                      .SuccessResult4("", "")
                      .SuccessResult5(0) as ReturnModel<object>;
            }
            catch (Exception ex)
            {

                DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
            return result;
        }


        /// <summary>
        /// Meant to be run repeatedly by a background job; each run handles whatever backup rows
        /// exist at that moment.
        /// </summary>
        public void RepairTheSaleTicketPayThatAppFailedToCallXQDWT(string MELROVANCustId)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, $"PDA:Repair SaleTicketPay ", " 开始执行：");
            // The method returns early when the DI gives null; an empty collection simply skips
            // the loop.
            var saleTicketPayBakData = AbsSalesDI.Create(MELROVANCustId).GetAllSaleTicketPayBakData();//后台服务处理调XQ失败的数据
            if (saleTicketPayBakData == null) return;
            foreach (var bakItem in saleTicketPayBakData)
            {
                // The try block covers one row at a time, so a failing sheet is logged and the
                // loop moves on to the next row.
                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, $"PDA:SsPrInsertPosSaleReRemote.RepairTheOrderThatAppFailedToCallXQ", " 开始处理单据:" + bakItem.SheetNo);



                    //调店务通云的
                    var respSaleTicketPay = GetXiangQianPayInfoDI.Instance.GetBossData3<XQPayInfoReq, MaTPayssDetailReq>(new XQPayInfoReq
                    {

                        AppToXiangQianOrderNo = bakItem.XqOrderNo,
                        BranchNo = bakItem.BranchNo,
                        CustId = Convert.ToInt32(MELROVANCustId ?? "0")
                    }, MELROVANCustId, bakItem.BranchNo);

                    // The query above sends XqOrderNo and BranchNo, with CustId parsed from
                    // MELROVANCustId. A null id becomes 0, and a non-numeric id throws into the
                    // catch. Both the backup row and the reply are logged at Debug level.
                    LogWriter.Current.WriteText(AllowLogType.Debug, $"PDA:MaPrInsertPosSaleReCore.RepairTheOrderThatAppFailedToCallXQ :", $"请求 bakItem：{JsonConvert.SerializeObject(bakItem)}," +
                         $"调用店务通享钱：Resp:{JsonConvert.SerializeObject(respSaleTicketPay)}");
                    //获取店务通享钱成功
                    if (respSaleTicketPay.Success)
                    {
                        // Example: Success true with StatusNo "-100" and non-null Data leads to
                        // the insert. Success false, or any other StatusNo, skips straight to the
                        // delete.
                        if (respSaleTicketPay.StatusNo == (-100).ToString() && respSaleTicketPay.Data != null)// 订单存在支付记录时
                        {
                            //插入供PDA内部的后台服务调用的
                            var insertResp = InsertSaleTicketPay2(new InsertSaleTicketPayReq()
                            {
                                MELROVANCustId = MELROVANCustId,
                                EncryptBalance = bakItem.EncryptBalance,
                                BranchNo = bakItem.BranchNo,
                                OperId = bakItem.OperId,
                                PayAmount = bakItem.PayAmount,
                                CardId = bakItem.CardId,
                                DisAmount = bakItem.DisAmount,
                                PayWay = bakItem.PayWay,
                                SheetNo = bakItem.SheetNo,
                                XddNo= bakItem.XddNo,
                                AppNo = bakItem.AppNo
                            });
                            // continue skips both the delete and the one-second pause, so the next
                            // row starts at once.
                            if (!insertResp.Success) continue;
                        }
                    }

                    // The backup row is deleted after any reply that did not throw, paid or not,
                    // so each row is checked at most once. If an exception happens first or the
                    // payment insert fails, the row is kept for the next run.
                    AbsSalesDI.Create(MELROVANCustId).DeleteSaleTicketPayBakData(bakItem.AppNo, bakItem.SheetNo);
                    // The one-second wait runs after each row that reaches the delete.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {

                    // Errors are logged with the sheet's context and the loop continues; no pause
                    // follows a row that failed.
                    LogWriter.Current.WriteText(AllowLogType.Pda, $"PDA:RepairTheSaleTicketPayThatAppFailedToCallXQDWT.Process", "错误：" + ex.StackTrace + ex.Message);
                }
            }

        }
    }
}
