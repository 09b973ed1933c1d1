/*
 * Saves and queries receiving notes, delivery returns and return receipts for the customer in
 * req.MELROVANCustId, building a data-access object per call and passing request fields to it. The
 * two save methods take a per-sheet lock object from LockHelper and refuse a repeat save within
 * three seconds. They then run CheckReCall, rewrite the master and detail rows, and finish with a
 * data-layer call whose result becomes the response. The other methods are single pass-through
 * calls. Exceptions inside their try blocks are logged under the method name and returned as a
 * failure model with status -9 and the exception message.
 */
namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    using JalvaRen.Middleware.Common.Component.Common.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
    using JalvaRen.Middleware.Data.MerchantAssistant;
    using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
    using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
    using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
    using JalvaRen.Middleware.REST.Util;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using DeliveryDI = JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
    using PurchaseOrderDI = JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
    using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;

    public partial class CommonBLL
    {
        /// <summary>
        /// Saves a receiving note. It writes the master row, then the detail rows, then calls
        /// purchaseOrderDI.InsertPurchaseOrderPlan for the sheet number, and that call's model is
        /// the value returned on success.
        /// </summary>
        public ReturnModel<InsertPurchaseOrderPlanResp> InsertPurchaseOrderPlan(InsertPurchaseOrderPlanReq req)
        {
            // The model is created up front so the early failure paths have an object for Fail to
            // fill; the success path replaces it.
            ReturnModel<InsertPurchaseOrderPlanResp> model = new ReturnModel<InsertPurchaseOrderPlanResp>();
            // The lock object is looked up by the sheet number, so concurrent saves of the same
            // sheet number wait on each other here.
            LockObj l = LockHelper.GetLock(req.Master.SheetNo);
            // Monitor.Enter runs before the try block, so the early return below must release the
            // monitor itself; after the try begins, the finally block does it.
            Monitor.Enter(l);
            // A set, unexpired ExpireDate means another save of this sheet started less than three
            // seconds ago, so this call is refused with status -9 instead of writing the same rows again.
            if ((l.ExpireDate != null) && (l.ExpireDate >= DateTime.Now))
            {
                // The finally block does not cover this path, so the monitor is exited here before
                // returning.
                Monitor.Exit(l);
                return CommonDealReturnModel.Fail<InsertPurchaseOrderPlanResp>(model, (-9).ToString(), "3s内不能重复保存");
            }
            // Setting the mark while still holding the monitor means a waiting caller sees it. For
            // example, a save at 10:00:00 sets 10:00:03, a second save at 10:00:02 is refused, and
            // one at 10:00:04 proceeds.
            l.ExpireDate = DateTime.Now.AddSeconds(3.0);
            try
            {
                // A non-null result stops the save. Its StatusNo and Message are returned
                // unchanged, and its Data is returned as SheetNo in the response.
                ReturnModel<string> flag = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (flag != null)
                {
                    // This return is inside the try, so the finally block still releases the
                    // monitor.
                    return CommonDealReturnModel.Fail<InsertPurchaseOrderPlanResp>(model, flag.StatusNo, flag.Message, new InsertPurchaseOrderPlanResp { SheetNo = flag.Data });
                }
                PurchaseOrderDI.AbsPurchaseOrderDI purchaseOrderDI = PurchaseOrderDI.AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                // Delete1 is called with the master table before InsertReceivingNoteMaster. The
                // detail table is passed to Delete1 only when details are sent.
                purchaseOrderDI.Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");
                purchaseOrderDI.InsertReceivingNoteMaster(req.Master);
                // When Detail is null or empty, the detail table is not touched by this call, and
                // the final step still runs.
                if ((req.Detail != null) && (req.Detail.Count != 0))
                {
                    purchaseOrderDI.Delete1(req.Master.SheetNo, "ma_t_receiving_note_detail");
                    // Details are inserted one at a time in list order. An exception in any insert
                    // goes to the catch block, and the steps already done are not undone here.
                    foreach (MaTReceivingNoteDetailReq noteDetailReq in req.Detail)
                    {
                        purchaseOrderDI.InsertReceivingNoteDetail(noteDetailReq);
                    }
                }
                // This runs only after all master and detail writes succeed, and its result is
                // returned as-is, whatever status it carries.
                model = purchaseOrderDI.InsertPurchaseOrderPlan(req.Master.SheetNo);
            }
            catch (Exception exception)
            {
                // The log entry is tagged with "DWT:" and the method name found through
                // reflection.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                // This uses the same -9 code as the three-second refusal, so callers tell the two
                // apart only by the message.
                return CommonDealReturnModel.Fail<InsertPurchaseOrderPlanResp>(model, (-9).ToString(), exception.Message);
            }
            finally
            {
                // The mark is left set, so a failed or completed save blocks the next save of the
                // same sheet for the rest of its three seconds.
                Monitor.Exit(l);
            }
            return model;
        }

        /// <summary>
        /// Passes the sheet number and operator id to the data layer. Unlike the save, it takes no
        /// lock and does no repeat or recall check.
        /// </summary>
        public ReturnModel<string> InsertPurchaseOrderPlanTransfer(InsertPurchaseOrderPlanTransferReq req)
        {
            try
            {
                return PurchaseOrderDI.AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertPurchaseOrderPlanTransfer(req.SheetNo, req.OperId);
            }
            catch (Exception exception)
            {
                // The failure model is built only when the call throws; on success the data
                // layer's model is returned directly.
                ReturnModel<string> model = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Returns the data layer's model for the begin and end dates and the operator, without
        /// changing it.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> MaPrGetDeliveryReceivingOrilist(MaPrGetDeliveryReceivingOrilistReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReceivingOrilist(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>> model = new ReturnModel<List<MaPrGetDeliveryReceivingOrilistResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReceivingOrilistResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Looks up one sheet by its number and returns the data layer's list unchanged.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> MaPrGetDeliveryReturnInfo(MaPrGetDeliveryReturnInfoReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnInfo(req.SheetNo);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReturnInfoResp>> model = new ReturnModel<List<MaPrGetDeliveryReturnInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReturnInfoResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Same as the other date-range queries, but it also passes BranchNo through.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReturnListResp>> MaPrGetDeliveryReturnList(MaPrGetDeliveryReturnListReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnList(req.BeginDate, req.EndDate, req.OperId, req.BranchNo);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReturnListResp>> model = new ReturnModel<List<MaPrGetDeliveryReturnListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReturnListResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Passes the begin date, end date and operator to GetDeliveryReturnOriList and returns its
        /// model directly.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> MaPrGetDeliveryReturnOrilist(MaPrGetDeliveryReturnOrilistReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnOriList(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>> model = new ReturnModel<List<MaPrGetDeliveryReturnOrilistResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReturnOrilistResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Returns the data layer's model for one sheet number, with the same logging and -9
        /// failure on exception.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> MaPrGetDeliveryReturnReceivingInfo(MaPrGetDeliveryReturnReceivingInfoReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnReceivingInfo(req.SheetNo);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>> model = new ReturnModel<List<MaPrGetDeliveryReturnReceivingInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReturnReceivingInfoResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Date-range query that also filters on BranchNo, passed straight to
        /// GetDeliveryReturnReceivingList.
        /// </summary>
        public ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> MaPrGetDeliveryReturnReceivingList(MaPrGetDeliveryReturnReceivingListReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryReturnReceivingList(req.BeginDate, req.EndDate, req.OperId, req.BranchNo);
            }
            catch (Exception exception)
            {
                ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>> model = new ReturnModel<List<MaPrGetDeliveryReturnReceivingListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryReturnReceivingListResp>>(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Saves a delivery return receipt with the same lock, three-second refusal, recall check
        /// and master-then-detail sequence as InsertPurchaseOrderPlan. It uses the return receiving
        /// tables and finishes with InsertDeliveryReturnReceiving.
        /// </summary>
        public ReturnModel<MaPrInsertDeliveryReturnReceivingResp> MaPrInsertDeliveryReturnReceiving(MaPrInsertDeliveryReturnReceivingReq req)
        {
            ReturnModel<MaPrInsertDeliveryReturnReceivingResp> model = new ReturnModel<MaPrInsertDeliveryReturnReceivingResp>();
            LockObj l = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(l);
            // An unexpired mark from an earlier save of this sheet number refuses the call with
            // -9.
            if ((l.ExpireDate != null) && (l.ExpireDate >= DateTime.Now))
            {
                Monitor.Exit(l);
                return CommonDealReturnModel.Fail<MaPrInsertDeliveryReturnReceivingResp>(model, (-9).ToString(), "3s内不能重复保存");
            }
            l.ExpireDate = DateTime.Now.AddSeconds(3.0);
            try
            {
                // The recall check runs against the return receiving master table; a non-null
                // result ends the save with its status, message and sheet number.
                ReturnModel<string> flag = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_delivery_return_receiving_master");
                if (flag != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertDeliveryReturnReceivingResp>(model, flag.StatusNo, flag.Message, new MaPrInsertDeliveryReturnReceivingResp { SheetNo = flag.Data });
                }
                DeliveryDI.AbsDeliveryDI deliveryDI = DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId);
                // As in the receiving note save, the master table goes through Delete1 before its
                // insert.
                deliveryDI.Delete1(req.Master.SheetNo, "ma_t_delivery_return_receiving_master");
                deliveryDI.InsertDeliveryReturnReceivingMaster(req.Master);
                // The detail table is touched only when at least one detail is sent.
                if ((req.Detail != null) && (req.Detail.Count != 0))
                {
                    deliveryDI.Delete1(req.Master.SheetNo, "ma_t_delivery_return_receiving_detail");
                    foreach (MaTDeliveryReturnReceivingDetailReq detailReq in req.Detail)
                    {
                        deliveryDI.InsertDeliveryReturnReceivingDetail(detailReq);
                    }
                }
                // The final step runs only after all rows are written, and its model is returned
                // unchanged.
                model = deliveryDI.InsertDeliveryReturnReceiving(req.Master.SheetNo);
            }
            catch (Exception exception)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail<MaPrInsertDeliveryReturnReceivingResp>(model, (-9).ToString(), exception.Message);
            }
            finally
            {
                // The monitor is released on success, on the recall failure and on exceptions, but
                // the three-second mark stays set.
                Monitor.Exit(l);
            }
            return model;
        }

        /// <summary>
        /// Passes OperId before SheetNo to ApproveDeliveryReturn, so that argument order must be
        /// kept if the call changes.
        /// </summary>
        public ReturnModel<string> MaPrApproveDeliveryReturn(MaPrApproveDeliveryReturnReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReturn(req.OperId, req.SheetNo);
            }
            catch (Exception exception)
            {
                ReturnModel<string> model = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail(model, (-9).ToString(), exception.Message);
            }
        }

        /// <summary>
        /// Same pass-through as MaPrApproveDeliveryReturn, but for return receipts, with OperId
        /// again passed first.
        /// </summary>
        public ReturnModel<string> MaPrApproveDeliveryReturnReceiving(MaPrApproveDeliveryReturnReceivingReq req)
        {
            try
            {
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).ApproveDeliveryReturnReceiving(req.OperId, req.SheetNo);
            }
            catch (Exception exception)
            {
                ReturnModel<string> model = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
                return CommonDealReturnModel.Fail(model, (-9).ToString(), exception.Message);
            }
        }
    }
}
