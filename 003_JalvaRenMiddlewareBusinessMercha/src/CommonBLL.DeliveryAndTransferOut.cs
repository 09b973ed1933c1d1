/*
 * Turns merchant-assistant requests into calls on data-access objects, each created from the
 * request's MELROVANCustId, and wraps their results in ReturnModel. Query methods either take the
 * first table of the data object's result or pass its ReturnModel through unchanged; approval
 * methods forward OperId and SheetNo. The two save methods share one pattern: a lock object for
 * the sheet number with a 3-second ExpireDate stamp that refuses quick repeats, a CheckReCall
 * guard, delete-then-insert of master and detail rows, and a final per-sheet insert call whose
 * result is returned. Every method logs any exception under "DWT:" plus its own name and returns a
 * failure with code "-9" and the exception message.
 */
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.CheckInitDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;


namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    public partial class CommonBLL
    {
        #region 工厂综合接口
        /// <summary>
        /// 保存调拨出库单
        /// </summary>
        public ReturnModel<MaPrInsertTransferOutResp> MaPrInsertTransferOut(MaPrInsertTransferOutReq req)
        {
            // Created up front so the refusal and failure paths have a model to fill; on success
            // it is replaced by the result of InsertTransferOut.
            ReturnModel<MaPrInsertTransferOutResp> returnModel = new ReturnModel<MaPrInsertTransferOutResp>();
            // The object returned for the sheet number is both the monitor entered below and the
            // holder of the ExpireDate stamp that limits repeat saves.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);

            // Callers that get the same lock object run one at a time from here until the finally
            // block releases it.
            Monitor.Enter(lockObj);
            // A null ExpireDate means the object was never stamped. Example: a save entering at
            // time t stamps t+3s; a second request for the sheet at t+2s is refused here, while
            // one at t+4s goes on.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                // This return sits outside the try/finally, so the monitor must be released by
                // hand or later saves of the sheet would block.
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertTransferOutResp>(returnModel, "-9", "3s内不能重复保存", null);
            }
            // Stamped before any work is done, so the 3-second window counts from entry, not from
            // completion, and it holds even if the save later fails.
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            // Everything after the stamp runs under try/finally so the monitor is released on
            // success, early return or exception alike.
            try
            {
                // 检查补录是否已审核   验证线程唯一性
                var checkReCall = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_transfer_out_master");
                // A non-null result stops the save; its StatusNo, Message and Data (returned as
                // SheetNo) go back to the caller as the failure.
                if (checkReCall != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertTransferOutResp>(returnModel, checkReCall.StatusNo, checkReCall.Message, new MaPrInsertTransferOutResp() { SheetNo = checkReCall.Data });
                }

                // One data-access object, chosen by customer id, handles the deletes and all the
                // inserts that follow.
                var absTransferDI = AbsTransferDI.Create(req.MELROVANCustId);
                ((DeleteBaseDI)absTransferDI).Delete1(req.Master.SheetNo, "ma_t_transfer_out_master");
                // Paired with the Delete1 call on the master table just before it, this replaces
                // any earlier master row for the sheet number, so a resend overwrites instead of
                // adding a second row.
                absTransferDI.InsertTransferOutMaster(req.Master);

                // Detail rows are deleted and rewritten only when the request carries at least
                // one; a null or empty Detail leaves any stored detail rows for the sheet
                // untouched.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    ((DeleteBaseDI)absTransferDI).Delete1(req.Master.SheetNo, "ma_t_transfer_out_detail");
                    foreach (var item in req.Detail)
                    {
                        // Each detail row is inserted with its own call, in list order.
                        absTransferDI.InsertTransferOutDetail(item);
                    }
                }
                // Runs only after master and detail rows are written, and its ReturnModel becomes
                // the method's result unchanged.
                returnModel = absTransferDI.InsertTransferOut(req.Master.SheetNo);
                
            }
            catch (Exception ex)
            {
                // The log label is "DWT:" plus this method's name, as in every other method here.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // The finally block still runs and releases the monitor before the caller gets
                // this failure.
                return CommonDealReturnModel.Fail<MaPrInsertTransferOutResp>(returnModel, "-9", ex.Message, null);
            }
            finally
            {
                // The stamp is left set, so a repeat save of this sheet within its 3 seconds is
                // refused.
                Monitor.Exit(lockObj);
            }

            // Reached only when the try block completed without returning early or throwing.
            return returnModel;
        }

        #endregion
        #region 订单查询

        /// <summary>
        /// 查询订货单
        /// </summary>
        public ReturnModel<DataTable> MaPrGetRequestOrilist(MaPrGetRequestOrilistReq req)
        {
            // Only the failure path fills this model; the success path passes it to Success
            // together with the table.
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // The date range and operator id go to the data layer as given, with no checking
                // here.
                var data = AbsRequestDI.Create(req.MELROVANCustId).GetRequestOriList(req.BeginDate, req.EndDate, req.OperId);
                // If the result or its Data is null, Success carries a null table; a result with
                // no tables makes Tables[0] throw, and the catch turns that into a "-9" failure.
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion
        #region 配送查询

        /// <summary>
        /// 获取配送单列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetDeliveryList(MaPrGetDeliveryListReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // Unlike the other list queries, the whole request object is handed to the data
                // layer.
                var data = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryList(req);
                // Same first-table rule as the order query: a null result gives a null table.
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        /// 获取配送单信息
        /// </summary>
        public ReturnModel<DataTable> MaPrGetDeliveryInfo(MaPrGetDeliveryInfoReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // Looks up a single delivery sheet by its number.
                var data = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryInfo(req.SheetNo);
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }

        #endregion
        #region 收货查询
        /// <summary>
        /// 获取收货单列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetReceivingNoteOrilist(MaPrGetReceivingNoteOrilistReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // Adds SupNo as a filter on top of the date range and operator.
                var data = AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteOriList(req.BeginDate, req.EndDate, req.OperId,req.SupNo);
                // A null result gives a null table, and an empty table set ends up in the catch as
                // "-9".
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);
            }
            catch(Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        ///获取收货单信息
        /// </summary>
        public ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> MaPrGetReceivingNoteOriinfo(MaPrGetReceivingNoteOriinfoReq req)
        {
            ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>> returnModel = new ReturnModel<List<MaPrGetReceivingNoteOriinfoResp>>();
            try
            {
                // The data layer already returns a ReturnModel, so it is passed through without
                // wrapping; the model made above is used only on failure.
                return AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteOriInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetReceivingNoteOriinfoResp>>(returnModel, "-9", ex.Message, null);
            }
        }

        #endregion
        #region 业务审核
        /// <summary>
        /// 收货 审核
        /// </summary>
        public ReturnModel<string> MaPrApproveReceivingNote(MaPrApproveReceivingNoteReq req)
        {          
            try
            {
                // Operator id comes first, then sheet number; the approval result is returned as
                // the data layer built it.
                return AbsReceivingDI.Create(req.MELROVANCustId).ApproveReceivingNote(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                // The model is made only here because the success path returns the data layer's
                // own model.
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        /// 收货退回 审核
        /// </summary>
        public ReturnModel<string> MaPrApproveReceivingReturn(MaPrApproveReceivingReturnReq req)
        {
            try
            {
                // Same pass-through pattern as receiving approval, for return sheets.
                return AbsReceivingDI.Create(req.MELROVANCustId).ApproveReceivingReturn(req.OperId, req.SheetNo);

            }
            catch (Exception ex)
            {
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        /// 配送单审核
        /// </summary>
        public ReturnModel<string> MaPrApproveDelivery(MaPrApproveDeliveryReq req)
        {
            try
            {
                // Delivery approval uses the same operator-then-sheet argument order.
                return AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDelivery(req.OperId, req.SheetNo);

            }
            catch (Exception ex)
            {
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion
        #region 配送回收查询

        /// <summary>
        /// 查询配送回收原始单
        /// </summary>
        public ReturnModel<DataTable> MaPrGetDeliveryOrilist(MaPrGetDeliveryOrilistReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // Lists original delivery sheets for the date range and operator.
                var data = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryOriList(req.BeginDate, req.EndDate, req.OperId);
                // Same first-table rule: a null result gives a null table.
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        /// 获取配送回收信息
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> MaPrGetDeliveryReceivingInfo(MaPrGetDeliveryReceivingInfoReq req)
        {
            try
            {
                // Returns the data layer's typed list model unchanged.
                return AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReceivingInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>> returnModel = new ReturnModel<List<MaPrGetDeliveryReceivingInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReceivingInfoResp>>(returnModel, "-9", ex.Message, null);
            }
        }
        /// <summary>
        /// 获取配送回收单列表
        /// </summary>
        public ReturnModel<DataTable> MaPrGetDeliveryReceivingList(MaPrGetDeliveryReceivingListReq req)
        {
            ReturnModel<DataTable> returnModel = new ReturnModel<DataTable>();
            try
            {
                // Filters by BranchNo as well as dates and operator.
                var data = AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReceivingList(req.BeginDate, req.EndDate, req.OperId, req.BranchNo);
                // A null result gives a null table here as well.
                return CommonDealReturnModel.Success(returnModel, data?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion

        #region 配送回收审核
        /// <summary>
        /// 配送回收审核
        /// </summary>
        public ReturnModel<string> MaPrApproveDeliveryReceiving(MaPrApproveDeliveryReceivingReq req)
        {
            try
            {
                // Approval result is passed through unchanged; only an exception produces the
                // local "-9" model.
                return AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReceiving(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<string> returnModel = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion


        #region 业务补录
        /// <summary>
        /// 业务补录
        /// </summary>
        public ReturnModel<MaPrInsertDeliveryReceivingResp> MaPrInsertDeliveryReceiving(MaPrInsertDeliveryReceivingReq req)
        {
            // Mirrors the transfer-out save but writes the delivery-receiving tables; this model
            // is replaced by the result of InsertDeliveryReceiving on success.
            ReturnModel<MaPrInsertDeliveryReceivingResp> returnModel = new ReturnModel<MaPrInsertDeliveryReceivingResp>();
            // Sheet numbers share the same LockHelper as transfer-out saves, and the lock object
            // found under a number carries the stamp checked next.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            // Held until the finally block, apart from the early refusal just below.
            Monitor.Enter(lockObj);
            // Example: a save entering at t stamps t+3s, so a repeat request at t+1s is refused
            // with "-9" and a request at t+3.5s proceeds.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                // Released by hand because this return comes before the try/finally.
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertDeliveryReceivingResp>(returnModel, "-9", "3s内不能重复保存", null);
            }
            // Set before any database work, so a save that fails still blocks a retry for 3
            // seconds.
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // 检查补录是否已审核   验证线程唯一性
                var checkReCall = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_delivery_receiving_master");
                // When CheckReCall returns a result, its status, message and sheet number go back
                // as the failure and nothing is written.
                if (checkReCall != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertDeliveryReceivingResp>(returnModel, checkReCall.StatusNo, checkReCall.Message, new MaPrInsertDeliveryReceivingResp() { SheetNo = checkReCall.Data });
                }

                // The same data-access object does the deletes and every insert of this save.
                var absDeliveryDI = AbsDeliveryDI.Create(req.MELROVANCustId);
                ((DeleteBaseDI)absDeliveryDI).Delete1(req.Master.SheetNo, "ma_t_delivery_receiving_master");
                // Preceded by deleting the master row for this sheet number, so a resend replaces
                // the row instead of adding one.
                absDeliveryDI.InsertDeliveryReceivingMaster(req.Master);

                // With a null or empty Detail, stored detail rows for the sheet are neither
                // deleted nor replaced.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    ((DeleteBaseDI)absDeliveryDI).Delete1(req.Master.SheetNo, "ma_t_delivery_receiving_detail");
                    foreach (var item in req.Detail)
                    {
                        // Rows are inserted one call per item, in the order given.
                        absDeliveryDI.InsertDeliveryReceivingDetail(item);
                    }
                }
                // Called last, after master and detail rows exist; its model is what the caller
                // receives.
                returnModel = absDeliveryDI.InsertDeliveryReceiving(req.Master.SheetNo);
                
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // The finally block still releases the monitor before this failure reaches the
                // caller.
                return CommonDealReturnModel.Fail<MaPrInsertDeliveryReceivingResp>(returnModel, "-9", ex.Message, null);
            }
            finally
            {
                // The stamp is left set, so a repeat save of this sheet within its 3 seconds is
                // refused, whatever the outcome.
                Monitor.Exit(lockObj);
            }

            // Reached only when the try block ran to its end without returning.
            return returnModel;
        }

        /// <summary>
        /// 查询盘点单
        /// </summary>
        public ReturnModel<List<MaPrGetCheckInitResp>> MaPrGetCheckInit(MaPrGetCheckInitReq req)
        {
            try
            {
                // Looks up by CheckNo rather than a sheet number, together with the operator id.
                return AbsCheckInitDI.Create(req.MELROVANCustId).GetCheckInit(req.OperId, req.CheckNo);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetCheckInitResp>> returnModel = new ReturnModel<List<MaPrGetCheckInitResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetCheckInitResp>>(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion

        #region 调拨出库单查询

        /// <summary>
        /// 调拨出库单查询
        /// </summary>
        public ReturnModel<List<MaPrGetTransferoutInfoResp>> MaPrGetTransferoutInfo(MaPrGetTransferoutInfoReq req)
        {
            try
            {
                // Returns the data layer's model for the transfer-out sheet as-is; only an
                // exception builds a local failure model.
                return AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetTransferoutInfoResp>> returnModel = new ReturnModel<List<MaPrGetTransferoutInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetTransferoutInfoResp>>(returnModel, "-9", ex.Message, null);
            }
        }
        #endregion
    }


}
