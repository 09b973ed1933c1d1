/*
 * Forwards merchant-assistant stocktaking and stock-transfer requests to data-access objects,
 * which are built per request from req.MELROVANCustId through their Create factories. Every method
 * wraps the call in try/catch, logs any exception under "DWT:" plus the method name, and returns a
 * failed model with status "-9" and the exception message. The two save methods,
 * MaPrInsertStocktaking and MaPrInsertTransferIn, share one guard through lock objects from
 * LockHelper keyed by sheet number. Under that lock they reject a repeat save of a sheet within
 * three seconds, check CheckReCall, delete and reinsert the master and detail rows, and then make
 * a final insert call whose model is returned. The other methods are reads or approvals that pass
 * the data layer's result through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using REST = JalvaRen.Middleware.REST;
using Common = JalvaRen.Middleware.Common;
using Model = JalvaRen.Middleware.Model;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    using Data = JalvaRen.Middleware.Data;
    /// <summary>
    /// 共通
    /// </summary>
    public partial class CommonBLL
    {
        /// <summary>
        /// Lists transfer-out sheets filtered by date range, operator, the two branch ids and sheet
        /// type, and returns the first table of the data set.
        /// </summary>
        public REST.Util.ReturnModel<DataTable> MaPrGetTransferoutList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferoutListReq req)
        {
            var result = new REST.Util.ReturnModel<DataTable>();
            try
            {
                // The data object is bound to the caller's customer id, so each request queries
                // that customer's data.
                var resultApp = Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutList(req.BeginDate,req.EndDate,req.OperId, req.BranchId, req.BranchIdDb, req.SheetType);
                // A null resultApp or null Data gives a success with a null table, while a data
                // set with no tables makes Tables[0] throw and ends in the catch as a "-9"
                // failure.
                return REST.Util.CommonDealReturnModel.Success(result, resultApp?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                // The log tag is built at run time from the executing method's name, so the catch
                // blocks can be copied between methods without editing the tag.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                // Callers see status "-9", the raw exception message and no payload.
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// Same flow as MaPrGetTransferoutList, but filters only by date range and operator and
        /// calls the "Ori" list query.
        /// </summary>
        public REST.Util.ReturnModel<DataTable> MaPrGetTransferoutOrilist(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferoutOrilistReq req)
        {
            var result = new REST.Util.ReturnModel<DataTable>();
            try
            {
                // As in the method above, an absent data set yields a null table, while a data set
                // with no tables throws into the catch.
                var resultApp = Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).GetTransferoutOrilist(req.BeginDate, req.EndDate,req.OperId);
                return REST.Util.CommonDealReturnModel.Success(result, resultApp?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Approves one transfer-out sheet for an operator; the data layer's model is returned
        /// unchanged, so the result object is only built on the exception path.
        /// </summary>
        public REST.Util.ReturnModel<string> MaPrApproveTransferout(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveTransferoutReq req)
        {
            try
            {
                return Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).ApproveTransferout(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<string>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Gets delivery spec prices for a branch, passing the caller's RowVersion straight to the
        /// data layer, which builds the returned list model itself.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetDeliveryspecPriceResp>> MaPrGetDeliveryspecPrice(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetDeliveryspecPriceReq req)
        {
            try
            {
                return Data.MerchantAssistant.DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetItemDeliverySpecPriceList(req.RowVersion, req.BranchId);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetDeliveryspecPriceResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Item delivery-class prices filtered by item, class, system class, RowVersion, QueryCount
        /// and DClassId, all forwarded as given.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetItemdeliveryclasspriceListResp>> MaPrGetItemdeliveryclasspriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemdeliveryclasspriceListReq req)
        {
            try
            {
                return Data.MerchantAssistant.ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemdeliveryclasspriceList(req.RowVersion, req.ItemId, req.ClassId, req.SysClass, req.QueryCount, req.DClassId);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetItemdeliveryclasspriceListResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Item delivery prices filtered by item, the two branch ids, RowVersion and QueryCount,
        /// forwarded unchanged.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetItemdeliverypriceListResp>> MaPrGetItemdeliverypriceList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetItemdeliverypriceListReq req)
        {
            try
            {
                return Data.MerchantAssistant.ItemDI.AbsItemDI.Create(req.MELROVANCustId).GetItemdeliverypriceList(req.RowVersion, req.ItemId, req.BranchId, req.DBranchId, req.QueryCount);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetItemdeliverypriceListResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves a stocktaking sheet as master plus optional details, then calls the data layer's
        /// stocktaking insert step, whose model is the response.
        /// </summary>
        public REST.Util.ReturnModel<Model.MerchantAssistant.RespDTO.MaPrInsertStocktakingResp> MaPrInsertStocktaking(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertStocktakingReq req)
        {
            var result = new REST.Util.ReturnModel<Model.MerchantAssistant.RespDTO.MaPrInsertStocktakingResp>();
            // Callers that get the same lock object for this sheet number are serialized by
            // Monitor.Enter, and its ExpireDate carries the repeat-save window between calls.
            Common.Component.Common.Imp.LockObj locker = Common.Component.Common.Imp.LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(locker);
            // A null ExpireDate means no save has opened a window on this lock yet, so the request
            // proceeds.
            DateTime? locktime = locker.ExpireDate;
            // If an earlier save set the window end to 10:00:03.000, a request at 10:00:02.500 is
            // rejected, while one at 10:00:03.100 proceeds and opens a new window.
            if (locktime != null && locktime >= DateTime.Now)
            {
                // The early return sits before the try, so the finally block does not release the
                // monitor here and this explicit Exit is required.
                Monitor.Exit(locker);
                // The rejection uses status "-9", a fixed repeat-save message and no payload, and
                // it leaves the existing window unchanged.
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);
            }
            // For example, a save starting at 10:00:00.000 sets the window end to 10:00:03.000.
            // The value is kept when the save finishes, so a repeat save of this sheet before
            // that time is rejected.
            locker.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // CheckReCall is checked against the stocktaking master table; any non-null result
                // stops the save before any rows are touched.
                var tempResult = Data.MerchantAssistant.UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_stocktaking_master");
                if (tempResult != null)
                {
                    // The check result's StatusNo and Message become the failure, and its Data is
                    // returned as the sheet number; the three-second window set above stays in
                    // force.
                    return REST.Util.CommonDealReturnModel.Fail(result,
                        tempResult.StatusNo,
                        tempResult.Message,
                        new Model.MerchantAssistant.RespDTO.MaPrInsertStocktakingResp { SheetNo = tempResult.Data });
                }

                // One data object handles every write below, so all of them target the same
                // customer.
                Data.MerchantAssistant.StockDI.AbsStockDI absStockDI = Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId);
                // Rows for this sheet are deleted before the insert, so resending the same sheet
                // replaces the master rather than adding a second one.
                absStockDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_master");
                absStockDI.InsertStocktakingMaster(req.Master);
                // Details are replaced only when some are sent; a null or empty list leaves any
                // detail rows already stored for this sheet untouched.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // Details are deleted by the master's sheet number and then inserted as one
                    // list.
                    absStockDI.Delete1(req.Master.SheetNo, "ma_t_stocktaking_detail");
                    absStockDI.InsertStocktakingDetail(req.Detail);
                }
                // The final step receives only the sheet number and works on the rows written
                // above, so it must run after them.
                result = absStockDI.InsertStocktaking(req.Master.SheetNo);
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the recall check or the writes lands here; the finally block
                // still releases the monitor.
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
            finally
            {
                // The window is kept when the lock is released, so a request for this sheet
                // within it is rejected.
                Monitor.Exit(locker);
            }
        }

        /// <summary>
        /// Passes the whole request to the stocktaking list query, so the filtering rules live in
        /// the data layer.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetStocktakingListResp>> MaPrGetStocktakingList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetStocktakingListReq req)
        {
            try
            {
                return Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).GetStocktakingList(req);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetStocktakingListResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }


        /// <summary>
        /// Returns the stocktaking lines for one sheet number.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetStocktakingInfoResp>> MaPrGetStocktakingInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetStocktakingInfoReq req)
        {
            try
            {
                return Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).GetStocktakingInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetStocktakingInfoResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves a transfer-in sheet under the same per-sheet lock, three-second window and recall
        /// check as the stocktaking save.
        /// </summary>
        public REST.Util.ReturnModel<Model.MerchantAssistant.RespDTO.MaPrInsertTransferInResp> MaPrInsertTransferIn(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrInsertTransferInReq req)
        {
            var result = new REST.Util.ReturnModel<Model.MerchantAssistant.RespDTO.MaPrInsertTransferInResp>();
            // The lock is keyed by the master's sheet number even though detail rows are deleted
            // by each item's own SheetNo further down.
            Common.Component.Common.Imp.LockObj locker = Common.Component.Common.Imp.LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(locker);
            DateTime? locktime = locker.ExpireDate;
            // For example, a window end of 12:00:05 rejects a request at 12:00:04, and a request
            // at 12:00:06 goes ahead and moves the end to 12:00:09.
            if (locktime != null && locktime >= DateTime.Now)
            {
                // The monitor must be released here because this return happens before the try
                // that owns the finally.
                Monitor.Exit(locker);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);
            }
            locker.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // A non-null recall result stops the save before any delete and is returned with
                // its sheet number as the payload.
                var tempResult = Data.MerchantAssistant.UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_transfer_in_master");
                if (tempResult != null)
                {
                    return REST.Util.CommonDealReturnModel.Fail(result,
                        tempResult.StatusNo,
                        tempResult.Message,
                        new Model.MerchantAssistant.RespDTO.MaPrInsertTransferInResp { SheetNo = tempResult.Data });
                }

                Data.MerchantAssistant.TransferDI.AbsTransferDI absTransferDI = Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId);
                // Deleting before inserting makes a resend of the same master replace its row.
                absTransferDI.Delete1(req.Master.SheetNo, "ma_t_transfer_in_master");
                absTransferDI.InsertTransferInMaster(req.Master);
                // With no details sent, stored detail rows are neither deleted nor replaced.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // All deletes run before any insert; if two items share a sheet number,
                    // interleaving would let the second delete remove the row just inserted for
                    // the first.
                    foreach (var item in req.Detail)
                    {
                        absTransferDI.Delete1(item.SheetNo, "ma_t_transfer_in_detail");
                    }

                    // Each detail item is inserted with its own call, in list order.
                    foreach (var item in req.Detail)
                    {
                        absTransferDI.InsertTransferInDetail(item);
                    }
                }
                // The final step runs only after master and details are written and works from the
                // master's sheet number.
                result = absTransferDI.InsertTransferIn(req.Master.SheetNo);
                return result;
            }
            catch (Exception ex)
            {
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
            finally
            {
                // The window is kept when the lock is released, so a save of this sheet within
                // it is rejected.
                Monitor.Exit(locker);
            }
        }

        

        /// <summary>
        /// Transfer-in sheets filtered by date range, operator and the two branch ids; unlike the
        /// transfer-out list, there is no sheet-type filter and the data layer returns a typed
        /// list.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetTransferinListResp>> MaPrGetTransferinList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferinListReq req)
        {
            try
            {
                return Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).GetTransferinList(req.BeginDate, req.EndDate, req.OperId, req.BranchId, req.BranchIdDb);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetTransferinListResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// Returns the transfer-in lines for one sheet number.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetTransferinInfoResp>> MaPrGetTransferinInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetTransferinInfoReq req)
        {
            try
            {
                return Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).GetTransferinInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetTransferinInfoResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Approves one transfer-in sheet for an operator and returns the data layer's result
        /// unchanged.
        /// </summary>
        public REST.Util.ReturnModel<string> MaPrApproveTransferin(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrApproveTransferinReq req)
        {
            try
            {
                return Data.MerchantAssistant.TransferDI.AbsTransferDI.Create(req.MELROVANCustId).ApproveTransferin(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<string>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// Returns the fast stocktaking lines for one sheet number, following the same pattern as
        /// MaPrGetStocktakingInfo.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetFaststocktakingInfoResp>> MaPrGetFaststocktakingInfo(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetFaststocktakingInfoReq req)
        {
            try
            {
                return Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).GetFaststocktakingInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetFaststocktakingInfoResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
        /// <summary>
        /// Passes the whole request to the fast stocktaking list query, so the filtering is decided
        /// in the data layer.
        /// </summary>
        public REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetFaststocktakingListResp>> MaPrGetFaststocktakingList(JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MaPrGetFaststocktakingListReq req)
        {
            try
            {
                return Data.MerchantAssistant.StockDI.AbsStockDI.Create(req.MELROVANCustId).GetFaststocktakingList(req);
            }
            catch (Exception ex)
            {
                var result = new REST.Util.ReturnModel<List<Model.MerchantAssistant.RespDTO.MaPrGetFaststocktakingListResp>>();
                Common.Component.SupportComponet.Imp.LogWriter.Current.WriteEx(Common.Component.SupportComponet.Model.AllowLogType.Error, "DWT:" + System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                return REST.Util.CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
    }
}
