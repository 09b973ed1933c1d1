/*
 * Business methods that pass store, item and stock-bill requests to data-layer objects chosen by
 * the request's MELROVANCustId, and wrap the answer in a ReturnModel. Read methods return either
 * the whole first table of the data set or its first row as a JObject. Exceptions are logged and
 * turned into a failure with status "-9" and the exception message. The three save methods follow
 * one sequence under a per-sheet lock: refuse a repeat within 3 seconds, check the recall flag,
 * delete and rewrite the sheet's master and detail rows in the ticket tables, then call the stock
 * layer with only the sheet number.
 */
using System;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.Data;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.PDA;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
    using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
    using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
    using JalvaRen.Middleware.Data.PDA;
    using JalvaRen.Middleware.Model.Data;
    using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
    using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
    using System.Data;
    using JalvaRen.Middleware.REST.Util;

    public partial class CommonBLL
    {
        #region 门店管理

        /// <summary>
        /// 公司额度
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<JObject> GetLeagueBranchCredit(GetLeagueBranchCreditReq req)
        {
            // The result is created before the try block, so the success path and the failure path
            // fill the same instance.
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<JObject>();
            try
            {
                // All three store calls use MELROVANCustId to choose the data-layer instance, so each
                // request is served from that customer's data source.
                var ds = AbsBranchDI.Create(req.MELROVANCustId).GetLeagueBranchCredit(req);

                // Only the first row of the first table reaches the caller as a JObject, and any
                // later rows are dropped. If the data set has no table, indexing Tables[0] throws,
                // and the catch below turns that into a "-9" failure.
                return CommonDealReturnModel.Success(result, ds.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                // The log entry is tagged with "DWT:" and the current method's name, which is read
                // through reflection at run time.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                // Status "-9" is sent as a string, the exception text goes back to the caller as
                // the message, and no data is attached.
                return CommonDealReturnModel.Fail<JObject>(result, (-9).ToString(), ex.Message, null);
            }
        }
        #endregion

        #region 门店管理

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<JObject> GetDcBranchItemQty(GetDcBranchItemQtyReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<JObject>();
            try
            {
                // The same single-row pattern as the credit query above, but through the branch
                // layer's item-quantity query. The whole request is passed down.
                var ds = AbsBranchDI.Create(req.MELROVANCustId).GetDcBranchItemQty(req);

                // Like the credit query, this returns only the first row as a JObject.
                return CommonDealReturnModel.Success(result, ds.Data.Tables[0].FirstOrDefaultToJObject());
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<JObject>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 门店列表
        /// </summary>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> MaPrGetBranchList2(MaPrGetBranchListReq2 req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // Only OperId is passed, so the branch list depends on the operator and the
                // customer's data source, not on other request fields.
                var ds = AbsBranchDI.Create(req.MELROVANCustId).GetBranchList2(req.OperId);

                // Unlike the two methods above, the whole first table is returned as a DataTable,
                // with every row.
                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        #endregion

        #region 商品相关
        /// <summary>
        /// 获取商品
        /// </summary>
        /// <returns></returns>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> MaPrGetPosItemDetailList(MaPrGetPosItemDetailReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // Item lookups go through the item data layer (AbsItemDI) instead of the branch
                // layer, again chosen by MELROVANCustId.
                var ds = AbsItemDI.Create(req.MELROVANCustId).GetPosItemDetailList(req);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }
        #endregion

        #region 库存管理
        /// <summary>
        /// Returns the whole first table of the use-bill list query. The full request object is
        /// passed down for filtering.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetUseBillList(StockGetUseBillListReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetUseBillList(req);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Returns the whole first table for one use bill, which is picked by sheet number alone.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetUseBillInfo(StockGetUseBillInfoReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // Only SheetNo is passed, so any other request fields have no effect on the
                // result.
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetUseBillInfo(req.SheetNo);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves a use bill in one sequence: ticket master and detail rows are written, then the
        /// stock layer posts the bill by its sheet number.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<object> StockInsertUseBill(StockInsertUseBillReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<object>();

            // LockHelper supplies a lock object keyed by the sheet number. Callers serialize only
            // when they get the same object, and the repeat check below reads the ExpireDate
            // stored on it.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            // The whole save runs inside the lock, database calls included. A second save of the
            // same sheet waits here and then meets the 3-second check.
            lock (lockObj)
            {
                // ExpireDate is set when a save of this sheet starts and stays set, so this check
                // refuses a caller within 3 seconds of an earlier save's start. A null ExpireDate
                // means no save of this sheet has run.
                if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);

                // This is set before the try block, so a save that fails still blocks retries. For
                // example, if a save starts at T, ExpireDate becomes T+3s: a call at T+2s is
                // refused, and a call at T+4s goes ahead.
                lockObj.ExpireDate = DateTime.Now.AddSeconds(3);


                try
                {
                    // The recall check always looks at ma_t_sales_ticket_master. Any non-null
                    // return means the save stops, and its StatusNo and Message are passed back
                    // unchanged.
                    ReturnModel<string> isReCalled = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (isReCalled != null)
                    {
                        // The failure carries a MaPrInsertTicketResp whose SheetNo is taken from
                        // the recall check's Data.
                        return CommonDealReturnModel.Fail(result, isReCalled.StatusNo, isReCalled.Message, new MaPrInsertTicketResp() { SheetNo = isReCalled.Data });
                    }

                    var ticketDi = AbsTicketDI.Create(req.MELROVANCustId);
                    // The master and detail rows for this sheet are removed first, so a repeat
                    // save replaces the slip instead of adding a second master row.
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    // Both deletes run before any insert. If an insert then throws, the rows for
                    // this sheet stay removed and are not restored.
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");

                    //插入主表
                    ticketDi.InsertSalesTicketMaster(req.Master);

                    //插入详表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        // Each detail row is inserted on its own call. A null or empty Detail list
                        // leaves the sheet with only its master row.
                        foreach (var item in req.Detail)
                        {
                            ticketDi.InsertSalesTicketDetail(item);
                        }
                    }

                    // The stock layer receives only the sheet number, so it must run after the
                    // master and detail rows are written.
                    var ds = AbsStockDI.Create(req.MELROVANCustId).StockInsertUseBill(req.Master.SheetNo);

                    // The first row of the posting result is returned as a JObject.
                    return CommonDealReturnModel.Success(result, ds.Data.Tables[0].FirstOrDefaultToJObject());
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                    // A failed save returns "-9" with the exception text. ExpireDate stays set, so
                    // a retry within 3 seconds is refused.
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
                }
            }
        }

        /// <summary>
        /// Returns the whole first table of the report-bad bill list, with the request passed down
        /// as filter.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetReportBadBillList(StockGetReportBadBillListReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // The list query is routed by MELROVANCustId to that customer's stock data layer.
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetReportBadBillList(req);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Returns the whole first table for one report-bad bill, picked by sheet number alone.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetReportBadBillInfo(StockGetReportBadBillInfoReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetReportBadBillInfo(req.SheetNo);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves a report-bad bill with the same lock, 3-second check, recall check and
        /// ticket-table rewrite as StockInsertUseBill. Only the final stock call differs.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<object> StockInsertReportBadBill(StockInsertReportBadBillReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<object>();

            // The lock key is the sheet number, the same key the other save methods use. Two kinds
            // of bill that share a sheet number would therefore share a lock.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            lock (lockObj)
            {
                if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);

                // A failed save still holds off retries for 3 seconds, because this is set before
                // the try block.
                lockObj.ExpireDate = DateTime.Now.AddSeconds(3);

                try
                {
                    // This also checks recall against ma_t_sales_ticket_master, the same table the
                    // other save methods check.
                    ReturnModel<string> isReCalled = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (isReCalled != null)
                    {
                        return CommonDealReturnModel.Fail(result, isReCalled.StatusNo, isReCalled.Message, new MaPrInsertTicketResp() { SheetNo = isReCalled.Data });
                    }

                    var ticketDi = AbsTicketDI.Create(req.MELROVANCustId);
                    // These rows are written to the sales ticket tables, as in the other saves,
                    // before the stock layer is called.
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");

                    //插入主表
                    ticketDi.InsertSalesTicketMaster(req.Master);

                    //插入详表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        foreach (var item in req.Detail)
                        {
                            ticketDi.InsertSalesTicketDetail(item);
                        }
                    }

                    // The stock layer's report-bad posting receives only the sheet number of the
                    // rows written above.
                    var ds = AbsStockDI.Create(req.MELROVANCustId).StockInsertReportBadBill(req.Master.SheetNo);

                    // The first row of the posting result is returned as a JObject.
                    return CommonDealReturnModel.Success(result, ds.Data.Tables[0].FirstOrDefaultToJObject());
                }
                catch (Exception ex)
                {
                    // This catch uses DBHelper.Instance.ResultException instead of LogWriter. It
                    // passes result by ref together with the class and method names, so the status
                    // and message set there come from that helper, not from the "-9" pattern.
                    DBHelper.Instance.ResultException(ref result, "", ex, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the whole first table of the other-bill list, with the full request passed down.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetOtherBillList(StockGetOtherBillListReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // The list query is routed by MELROVANCustId to that customer's stock data layer.
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetOtherBillList(req);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Returns the whole first table for one other bill, picked by sheet number alone.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockGetOtherBillInfo(StockGetOtherBillInfoReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // Only SheetNo reaches the data layer.
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockGetOtherBillInfo(req.SheetNo);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves an other bill using the same sequence and lock rules as StockInsertUseBill,
        /// finishing with the stock layer's other-bill posting.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<object> StockInsertOtherBill(StockInsertOtherBillReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<object>();

            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            lock (lockObj)
            {
                // A caller within 3 seconds of an earlier save of this sheet number is refused
                // with status "-9".
                if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);

                lockObj.ExpireDate = DateTime.Now.AddSeconds(3);

                try
                {
                    // A non-null recall result stops the save before anything is deleted or
                    // written.
                    ReturnModel<string> isReCalled = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (isReCalled != null)
                    {
                        return CommonDealReturnModel.Fail(result, isReCalled.StatusNo, isReCalled.Message, new MaPrInsertTicketResp() { SheetNo = isReCalled.Data });
                    }

                    var ticketDi = AbsTicketDI.Create(req.MELROVANCustId);
                    // The master and detail rows are deleted before the new ones are inserted, as
                    // in the other saves.
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    ticketDi.Delete1(req.Master.SheetNo, "ma_t_sales_ticket_detail");

                    //插入主表
                    ticketDi.InsertSalesTicketMaster(req.Master);

                    //插入详表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        foreach (var item in req.Detail)
                        {
                            ticketDi.InsertSalesTicketDetail(item);
                        }
                    }

                    // The stock layer receives only the sheet number, after the ticket rows have
                    // been written.
                    var ds = AbsStockDI.Create(req.MELROVANCustId).StockInsertOtherBill(req.Master.SheetNo);

                    // The first row of the posting result is returned as a JObject.
                    return CommonDealReturnModel.Success(result, ds.Data.Tables[0].FirstOrDefaultToJObject());
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                    return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
                }
            }
        }

        /// <summary>
        /// Approval is handed to the stock data layer, which builds its own
        /// ReturnModel&lt;string&gt;. That model is returned unchanged, with no table unwrapping.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<string> StockApproveBill(StockApproveBillReq req)
        {
            try
            {
                return AbsStockDI.Create(req.MELROVANCustId).StockApproveBill(req);
            }
            catch (Exception ex)
            {
                // A result object is created only on failure, because the success path returns the
                // data layer's own model.
                var result = new JalvaRen.Middleware.REST.Util.ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Returns the whole first table of the brief sheet list, with the full request passed
        /// down.
        /// </summary>
        public JalvaRen.Middleware.REST.Util.ReturnModel<DataTable> StockSheetBriefList(StockSheetBriefListReq req)
        {
            var result = new JalvaRen.Middleware.REST.Util.ReturnModel<DataTable>();
            try
            {
                // The query is routed by MELROVANCustId to that customer's stock data layer.
                var ds = AbsStockDI.Create(req.MELROVANCustId).StockSheetBriefList(req);

                return CommonDealReturnModel.Success(result, ds.Data.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(result, (-9).ToString(), ex.Message, null);
            }
        }

        #endregion

        /// <summary>
        /// Returns success with Ret set to "1" and a third argument of 1. It does not read req and
        /// calls no data layer.
        /// </summary>
        public ReturnModel<MaPrInsertPosSaleReResp> Refund1(MaPrVipCostAndPayReq req)
        {
            return CommonDealReturnModel.Success(new ReturnModel<MaPrInsertPosSaleReResp>(), new MaPrInsertPosSaleReResp() { Ret = "1" }, 1);
        }
    }
}
