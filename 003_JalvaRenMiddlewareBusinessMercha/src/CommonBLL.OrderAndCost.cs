/*
 * Implements the business layer for order submission, stock pre-occupation and a set of read
 * queries, for one customer at a time. Methods build a data-access object from req.MELROVANCustId
 * through a static Create factory, call it, and wrap the result or any exception in a ReturnModel
 * through CommonDealReturnModel, logging exceptions. InserOrderAndCost charges the member, then
 * rewrites the sales rows for the sheet and calls InsertSaleRe. It stores the outcome per sheet
 * number so a repeated call replays that outcome instead of charging again. Most query methods
 * return only the first table of the DataSet they get back.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.BillShareDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PrintDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipCostDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        #region 提交订单接口

        /// <summary>
        /// Locks on the sheet number, then looks for a stored outcome for that sheet. Without one,
        /// it charges first and writes the sale only after the charge reports success, storing
        /// whatever happens next so a retry of the same sheet never reaches InsertVipCost twice.
        /// </summary>
        public ReturnModel<MaPrInsertPosSaleReResp> InserOrderAndCost(MaPrVipCostAndPayReq req)
        {
            var returnResult = new ReturnModel<MaPrInsertPosSaleReResp>();
            // Null-conditional access makes a missing request, model, master or sheet number fall
            // into the early Fail here instead of throwing. This must happen before the lock,
            // because the sheet number is the lock key.
            var sheetNo = req?.MaPrInsertPosSaleModel?.SalesMaster?.SheetNo;
            if (string.IsNullOrEmpty(sheetNo))
            {
                return CommonDealReturnModel.Fail(returnResult, (Convert.ToInt32(ReturnCode.BusinessException)).ToString(), "SheetNo参数不能为空", (MaPrInsertPosSaleReResp)null);
            }

            // Enter is outside the try, so the finally only runs once the lock is held. Concurrent
            // calls for the same sheet number wait here, provided LockHelper.GetLock hands back
            // the same object for the same key each time, which the Exit in finally also relies
            // on.
            Monitor.Enter(LockHelper.GetLock(sheetNo));
            // Set only after InsertVipCost reports success; the catch uses it to decide whether a
            // failure record must be stored for this sheet.
            var charged = false;

            try
            {
                var saleReDI = AbsSaleReDI.Create(req.MELROVANCustId);
                // A non-null result means an earlier call for this sheet already finished,
                // successfully or not, so the stored result is replayed and nothing is charged or
                // written.
                var result = saleReDI.GetOrderResult(sheetNo);
                if (result != null)
                {
                    // A stored Ret of "0" marks a failed outcome and is replayed as Fail with the
                    // stored message. Any other Ret is replayed as Success with the already-called
                    // message.
                    if (result.Ret == "0")

                    {
                        return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.BusinessException).ToString(), result.Msg, new MaPrInsertPosSaleReResp
                        {
                            FlowNo = result.FlowNo,
                            Ret = result.Ret,
                            Msg = result.Msg,
                            NewJf = result.NewJf,
                            TotalJf = result.TotalJf,
                            VipNo = result.VipNo
                        });
                    }

                    return
                    CommonDealReturnModel.Success(returnResult, new MaPrInsertPosSaleReResp
                    {
                        FlowNo = result.FlowNo,
                        Ret = result.Ret,
                        Msg = result.Msg,
                        NewJf = result.NewJf,
                        TotalJf = result.TotalJf,
                        VipNo = result.VipNo
                    }, msg: "接口已经调用成功，不能再次调用");
                }
                else
                {
                    // SaleWay is overwritten with "A" before the charge, whatever the caller sent.
                    // A null MaPrInsertVipCostModel throws here into the catch with charged still
                    // false, so nothing is stored.
                    req.MaPrInsertVipCostModel.SaleWay = "A";
                    var vipCostDI = AbsVipCostDI.Create(req.MELROVANCustId);
                    var res = vipCostDI.InsertVipCost(req.MaPrInsertVipCostModel, req.MaPrInsertVipCostList);
                    LogWriter.Current.WriteText(AllowLogType.Pda, "DWT:InserOrderAndCost:", "扣款response:" + JsonConvert.SerializeObject(res));
                    // Only a StatusNo of exactly "-100" is taken as a successful charge. Every
                    // other status goes to the else branch, which stores a failure record and
                    // returns the charge's own status.
                    if (res.StatusNo == (-100).ToString())
                    {
                        charged = true;
                        // Rows for this sheet are cleared from the three sales tables before
                        // inserting, so rows left by an earlier partial attempt are replaced
                        // rather than duplicated.
                        saleReDI.Delete2(sheetNo, "ma_t_saless_master");
                        saleReDI.Delete2(sheetNo, "ma_t_saless_detail");
                        saleReDI.Delete2(sheetNo, "ma_t_payss_detail");

                        var salesMaster = req.MaPrInsertPosSaleModel.SalesMaster;
                        saleReDI.InsertSalessMaster(salesMaster);

                        // The master row is always inserted. Detail and payment lists that are
                        // null or empty are skipped without error.
                        if (req.MaPrInsertPosSaleModel.SalesDetail != null && req.MaPrInsertPosSaleModel.SalesDetail.Count > 0)
                        {
                            foreach (var salesDetail in req.MaPrInsertPosSaleModel.SalesDetail)
                            {
                                saleReDI.InsertSalessDetail(salesDetail);
                            }
                        }

                        if (req.MaPrInsertPosSaleModel.SalesPayDetail != null && req.MaPrInsertPosSaleModel.SalesPayDetail.Count > 0)
                        {
                            foreach (var paysDetail in req.MaPrInsertPosSaleModel.SalesPayDetail)
                            {
                                // Only payment lines whose PayName is exactly "积分支付" are changed.
                                // They take DeductJf from the master, formatted as a string, and
                                // TradeNo from the master's VipNo before being inserted.
                                if (!string.IsNullOrWhiteSpace(paysDetail.PayName) && paysDetail.PayName.Equals("积分支付"))
                                {
                                    paysDetail.DeductJf = $"{req.MaPrInsertPosSaleModel.SalesMaster.DeductJf}";
                                    paysDetail.TradeNo = req.MaPrInsertPosSaleModel.SalesMaster.VipNo;
                                }
                                saleReDI.InsertPayssDetail(paysDetail);
                            }
                        }

                        // InsertSaleRe fills this six-slot array through ref. The mapping below
                        // reads slot 0 as FlowNo, 1 as VipNo, 2 as NewJf, 3 as TotalJf, 4 as Ret
                        // and 5 as Msg. An unfilled slot stays null and becomes a null string
                        // through ?.
                        var args = new object[6];
                        saleReDI.InsertSaleRe(req.MaPrInsertPosSaleModel.SalesMaster.SheetNo, ref args);

                        // Delete-then-insert keeps one stored result per sheet. This is the record
                        // GetOrderResult finds on the next call, and it is written before the Ret
                        // check so a failed sale is remembered too.
                        saleReDI.DeleteOrderResult(sheetNo);
                        saleReDI.InsertOrderResult(new OrderResultResponse
                        {
                            SheetNo = sheetNo,
                            FlowNo = args[0]?.ToString(),
                            VipNo = args[1]?.ToString(),
                            NewJf = args[2]?.ToString(),
                            TotalJf = args[3]?.ToString(),
                            Ret = args[4]?.ToString(),
                            Msg = args[5]?.ToString()
                        });
                        var resp = new MaPrInsertPosSaleReResp();
                        resp.FlowNo = args[0]?.ToString();
                        resp.VipNo = args[1]?.ToString();
                        resp.NewJf = args[2]?.ToString();
                        resp.TotalJf = args[3]?.ToString();
                        resp.Ret = args[4]?.ToString();
                        resp.Msg = args[5]?.ToString();

                        // Ret "0" here means the member was charged but the sale was not created.
                        // The result stored just above carries that Ret, so a retry replays this
                        // failure instead of charging again.
                        if (resp.Ret == "0")
                        {
                            return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.BusinessException).ToString(), "开单失败，扣款成功" + resp.Msg, resp);
                        }

                        return CommonDealReturnModel.Success(returnResult, resp, msg: "成功");
                    }
                    else
                    {
                        // A failed charge is stored as a synthetic result with Ret "0" and the
                        // charge's message. A later call with the same sheet number therefore gets
                        // this failure back from GetOrderResult and does not attempt the charge
                        // again.
                        var args = new object[] { "", "", "", "", "0", res.Message };
                        saleReDI.DeleteOrderResult(sheetNo);
                        saleReDI.InsertOrderResult(new OrderResultResponse
                        {
                            SheetNo = sheetNo,
                            FlowNo = args[0]?.ToString(),
                            VipNo = args[1]?.ToString(),
                            NewJf = args[2]?.ToString(),
                            TotalJf = args[3]?.ToString(),
                            Ret = args[4]?.ToString(),
                            Msg = args[5]?.ToString()
                        });
                        return CommonDealReturnModel.Fail(returnResult, res.StatusNo, res.Message, (MaPrInsertPosSaleReResp)null);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the exception comes before charged is set, for example from GetOrderResult or
                // InsertVipCost, nothing is stored and a retry will attempt the charge again.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                if (charged)
                {
                    // The member was already charged, so a failed result is stored and a retry of
                    // this sheet returns that failure rather than charging again.
                    try
                    {
                        // A new data-access object is created because the one from the try block
                        // is out of scope here. The inner try/catch keeps a failure to store the
                        // record from replacing the Fail result returned below.
                        var saleReDI = AbsSaleReDI.Create(req.MELROVANCustId);
                        saleReDI.DeleteOrderResult(sheetNo);
                        saleReDI.InsertOrderResult(new OrderResultResponse
                        {
                            SheetNo = sheetNo,
                            FlowNo = "",
                            VipNo = "",
                            NewJf = "",
                            TotalJf = "",
                            Ret = "0",
                            Msg = "开单失败，扣款成功" + ex.Message
                        });
                    }
                    catch (Exception saveEx)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, saveEx);
                    }
                }
                return CommonDealReturnModel.Fail(returnResult, (Convert.ToInt32(ReturnCode.InternalError)).ToString(), "开单失败，扣款成功" + ex.Message, (MaPrInsertPosSaleReResp)null);
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try. It must release
                // the same lock object obtained by Enter for this sheet number.
                Monitor.Exit(LockHelper.GetLock(sheetNo));
            }
        }

        #endregion 提交订单接口

        #region 分享账单

        /// <summary>
        /// Returns the whole DataSet that GetBillShare gives for req.OrderNo. If that call returns
        /// null, ?.Data turns it into Success with null data rather than an exception.
        /// </summary>
        public ReturnModel<DataSet> GetOrderDetail(OrderShareReq req)
        {
            var returnResult = new ReturnModel<DataSet>();
            try
            {
                var orderShareDI = AbsBillShareDI.Create(req.MELROVANCustId);
                var data = orderShareDI.GetBillShare(req.OrderNo)?.Data;
                return CommonDealReturnModel.Success(returnResult, data, msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataSet)null);
            }
        }

        #endregion 分享账单

        #region 获取订单信息接口

        /// <summary>
        /// Returns the first row of table 0, converted by FirstOrDefaultToJObject, together with
        /// table 1 unchanged. A null result or fewer than two tables throws inside the try and
        /// comes back as Fail with InternalError.
        /// </summary>
        public ReturnModel<object> GetBillShare(GetBillShareReq req)
        {
            var returnResult = new ReturnModel<object>();
            try
            {
                var billShareDI = AbsBillShareDI.Create(req.MELROVANCustId);
                var dataResult = billShareDI.GetBillShare(req.SheetNo);
                return CommonDealReturnModel.Success(returnResult, new
                {
                    columns = dataResult.Data.Tables[0].FirstOrDefaultToJObject(),
                    preSaleDetails = dataResult.Data.Tables[1]
                }, msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (object)null);
            }
        }

        #endregion 获取订单信息接口

        #region 创建小票打印模板数据

        public ReturnModel<DataTable> GetItemPrintData(MaPrItemPrintReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                //获取流水号
                req.FlowId = (DateTime.Now).ToString("yyyyMMddHHmmssffff");
                var printDI = AbsPrintDI.Create(req.MELROVANCustId);
                // A null Items list throws here and is returned as Fail. Print rows are inserted
                // only when there are items, and the insert must come before GetItemPrintData,
                // which reads with the same req.
                if (req.Items.Any())
                {
                    printDI.InsertPrintData(req);
                }
                var data = printDI.GetItemPrintData(req);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 创建小票打印模板数据

        #region 获取小票打印需要打印的字段

        /// <summary>
        /// The data layer's ReturnModel is returned as it is, success or failure. Only exceptions
        /// are wrapped here.
        /// </summary>
        public ReturnModel<List<MaPrItemPrintResp>> GetItemPrintColumn(ItemPrintColumnReq req)
        {
            try
            {
                var printDI = AbsPrintDI.Create(req.MELROVANCustId);
                return printDI.GetItemPrintColumn(req);
            }
            catch (Exception ex)
            {
                var returnResult = new ReturnModel<List<MaPrItemPrintResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, (Convert.ToInt32(ReturnCode.InternalError)).ToString(), ex.Message, (List<MaPrItemPrintResp>)null);
            }
        }

        #endregion 获取小票打印需要打印的字段

        #region 加载购物车列表

        /// <summary>
        /// The cart list is read through the print data-access object. Only table 0 is returned, so
        /// an empty DataSet throws and comes back as Fail.
        /// </summary>
        public ReturnModel<DataTable> GetShoppingCartList(ShoppingCartReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                var printDI = AbsPrintDI.Create(req.MELROVANCustId);
                var data = printDI.GetShoppingCartList(req);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 加载购物车列表

        #region 查询当天总的接单信息

        /// <summary>
        /// Passes branch, date and operator to the operator data layer and returns its first table.
        /// </summary>
        public ReturnModel<DataTable> GetOperBatchSum(GetOperBatchSumReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                var operatorDI = AbsOperatorDI.Create(req.MELROVANCustId);
                var data = operatorDI.GetOperBatchSum(req.BranchId, req.OperDate, req.OperId);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 查询当天总的接单信息

        #region 获取当天收银员订单汇总信息

        /// <summary>
        /// ShowAll is passed through unchanged. Like the other queries, a missing table 0 becomes
        /// Fail with InternalError.
        /// </summary>
        public ReturnModel<DataTable> GetOperBatchsumCashierList(GetOperBatchsumCashierListReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                var operatorDI = AbsOperatorDI.Create(req.MELROVANCustId);
                var data = operatorDI.GetOperBatchsumCashierList(req.BranchId, req.OperId, req.ShowAll);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 获取当天收银员订单汇总信息

        #region 预占库存

        /// <summary>
        /// 预占库存
        /// </summary>
        /// <param name="req">请求业务模型</param>
        /// <returns><see cref="ReturnModel{MaPrInsertPosSaleReResp}"/></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe1(MaPrInsertPosSaleReReq req)
        {
            var returnResult = new ReturnModel<MaPrInsertPosSaleReResp>();

            // req and req.SalesMaster must be non-null. A null here throws outside the try, so it
            // reaches the caller instead of becoming a Fail result.
            Monitor.Enter(LockHelper.GetLock(req.SalesMaster.SheetNo));
            try
            {
                var saleReDI = AbsSaleReDI.Create(req.MELROVANCustId);
                // If the sheet is already reported as processed, Success with Ret "1" is returned
                // and the backup tables are left untouched.
                if (saleReDI.IsOrderProcessed1(req?.SalesMaster?.SheetNo))
                {
                    return CommonDealReturnModel.Success(returnResult, new MaPrInsertPosSaleReResp { Ret = "1" }, msg: "接口已经调用成功，不能再次调用");
                }
                // Only the _bak tables are written, and no charge is made. Rows for the sheet are
                // cleared first so a repeated call replaces them.
                saleReDI.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_master_bak");
                saleReDI.Delete2(req.SalesMaster.SheetNo, "ma_t_saless_detail_bak");
                saleReDI.Delete2(req.SalesMaster.SheetNo, "ma_t_payss_detail_bak");

                var salesMaster = req.SalesMaster;
                // The backup master row also carries XqOrderNo and XqOrderType, which the
                // main-table insert in InserOrderAndCost does not take.
                saleReDI.InsertSalessMasterBak(salesMaster, req.XqOrderNo, req.XqOrderType);

                if (req.SalesDetail != null && req.SalesDetail.Count > 0)
                {
                    foreach (var salesDetail in req.SalesDetail)
                    {
                        saleReDI.InsertSalessDetailbak(salesDetail);
                    }
                }

                if (req.SalesPayDetail != null && req.SalesPayDetail.Count > 0)
                {
                    foreach (var paysDetail in req.SalesPayDetail)
                    {
                        // Uses the same points-payment rule as InserOrderAndCost: DeductJf and
                        // TradeNo come from the master before the backup insert.
                        if (!string.IsNullOrWhiteSpace(paysDetail.PayName) && paysDetail.PayName.Equals("积分支付"))
                        {
                            paysDetail.DeductJf = $"{req.SalesMaster.DeductJf}";
                            paysDetail.TradeNo = req.SalesMaster.VipNo;
                        }
                        saleReDI.InsertPayssDetailBak(paysDetail);
                    }
                }

                // A successful run always reports Ret "1". No per-sheet result record is stored by
                // this method.
                return CommonDealReturnModel.Success(returnResult, new MaPrInsertPosSaleReResp { Ret = "1" }, msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, (Convert.ToInt32(ReturnCode.InternalError)).ToString(), ex.Message, (MaPrInsertPosSaleReResp)null);
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.SalesMaster.SheetNo));
            }
        }

        /// <summary>
        /// 预占库存
        /// </summary>
        /// <param name="req">请求业务模型</param>
        /// <returns><see cref="ReturnModel{MaPrInsertPosSaleReResp}"/></returns>
        public ReturnModel<MaPrInsertPosSaleReResp> MaPrInsertPosSaleRe2(MaPrInsertPosSaleReReq req)
        {
            // Forwards req unchanged and returns MaPrInsertPosSaleRe's result. No lock, check or
            // exception handling is added here.
            return MaPrInsertPosSaleRe(req);
        }

        #endregion 预占库存

        #region 查询采购计划列表

        /// <summary>
        /// @Effect:查询采购计划列表接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetPurchaseOrderPlanList(GetPurchaseOrderPlanListReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                // Hands the full request to the purchase-order data layer and returns table 0 of
                // its DataSet.
                var purchaseOrderDI = AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                var data = purchaseOrderDI.GetPurchaseOrderPlanList(req);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 查询采购计划列表

        #region 查询采购计划详情

        /// <summary>
        /// @Effect:查询采购计划详情接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetPurchaseOrderPlanInfo(GetPurchaseOrderPlanInfoReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                // Same pattern as the plan list: the data layer gets the whole request, and only
                // its first table is returned.
                var purchaseOrderDI = AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                var data = purchaseOrderDI.GetPurchaseOrderPlanInfo(req);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 查询采购计划详情

        #region 查询当天总的要货信息

        /// <summary>
        /// @Effect:查询当天总的要货信息接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> GetRequestItemSum(GetRequestItemSumReq req)
        {
            var returnResult = new ReturnModel<DataTable>();
            try
            {
                // The request data layer receives the whole request. Exceptions, including a
                // missing table 0, become Fail with InternalError.
                var requestDI = AbsRequestDI.Create(req.MELROVANCustId);
                var data = requestDI.GetRequestItemSum(req);
                return CommonDealReturnModel.Success(returnResult, data.Data.Tables[0], msg: "成功");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnResult, Convert.ToInt32(ReturnCode.InternalError).ToString(), ex.Message, (DataTable)null);
            }
        }

        #endregion 查询当天总的要货信息
    }
}
