/*
 * Business-layer entry points for receiving notes, requests, receiving returns, delivery masters,
 * purchase orders and sheet lists. Each method builds a data-access object for the customer in
 * req.MELROVANCustId through a Create factory and passes the request fields to it. Query methods
 * either return the data layer's ReturnModel as is, or wrap the first table of its DataSet in a
 * success ReturnModel. The three save methods share one sequence: lock on the sheet number, refuse
 * a repeat within 3 seconds, ask CheckReCall whether the sheet may go ahead, write the master and
 * then the details, and return the result of a final sheet-level insert. Exceptions raised inside
 * each try block are logged with the method name and returned as a failure with status "-9" and
 * the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using DeliveryDI = JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using PurchaseOrderDI = JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using ReceivingDI = JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
using RequestDI = JalvaRen.Middleware.Data.MerchantAssistant.RequestDI;
using SheetDI = JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using UpFlagDI = JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// 共用BLL传输类
    /// </summary>
    public partial class CommonBLL
    {
        #region 【进货管理】
        /// <summary>
        /// 查询进货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetReceivingNoteList(MaPrGetReceivingNoteListReq req)
        {
            // Created before the try so that both the success path and the catch path fill in the
            // same model instance.
            var ret = new ReturnModel<DataTable>();
            try
            {
                // The five filters are passed by position, so their order must match the
                // GetReceivingNoteList signature.
                var dataList = ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteList(req.BeginDate, req.EndDate, req.OperId, req.SupNo, req.BranchNo);
                
                // If the result or its Data is null, the ?. chain yields a null table, and the
                // call still reports success. An empty Tables collection makes the indexer throw,
                // which is handled by the catch below.
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // Every failure in this file uses the status string "-9", so a caller cannot tell
                // which step failed from the code alone and must read the message.
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 查询申请单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetRequestList(MaPrGetRequestListReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // The whole request object is passed through, so the data layer picks its own
                // filters from it.
                var dataList = RequestDI.AbsRequestDI.Create(req.MELROVANCustId).GetRequestList(req);
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 保存进货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertReceivingNoteResp> MaPrInsertReceivingNote(MaPrInsertReceivingNoteReq req) 
        {
            // The same shared ReturnModel is replaced by the data layer's result when the save
            // completes.
            var ret = new ReturnModel<MaPrInsertReceivingNoteResp>();
            // The object returned for this sheet number serves as both the monitor and the holder
            // of the 3-second expiry mark. Saves of the same sheet therefore coordinate with each
            // other, while saves of different sheets do not.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            // Blocks until no other thread holds this object, and keeps it held through the check
            // and the whole save. Two concurrent saves of one sheet therefore run one after the
            // other, and the second one sees the mark left by the first.
            System.Threading.Monitor.Enter(lockObj);
            // Worked example: a save at 10:00:00 sets the mark to 10:00:03. A second call at
            // 10:00:02 finds 10:00:03 >= now and is refused, while a call at 10:00:04 goes ahead.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                // This return happens before the try/finally, so the monitor must be released by
                // hand here or later callers on the same sheet would block.
                System.Threading.Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertReceivingNoteResp>(ret, (-9).ToString(), $"3s内不能重复保存");
            }
			// The mark is set before any database work, so a save that fails or is refused by
			// CheckReCall still blocks retries for 3 seconds.
			lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                //防止单据重复上传
                var delResp = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                // A null result means the sheet may be saved. Otherwise its StatusNo, Message and
                // Data, returned as SheetNo, become the failure response, and the finally block
                // still releases the monitor.
                if (delResp != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertReceivingNoteResp>(ret, delResp.StatusNo, delResp.Message, new MaPrInsertReceivingNoteResp { SheetNo = delResp.Data });
                }


                var absMaUpFlagStatusDI = ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId);
                #region 单据表
                // Delete1 runs on the master table with this sheet number before the master
                // insert, so a save of an existing SheetNo goes through this call rather than
                // through the insert alone.
                absMaUpFlagStatusDI.Delete1(req.Master.SheetNo,"ma_t_receiving_note_master");//删除原始数据
                absMaUpFlagStatusDI.InsertReceivingNoteMaster(req.Master);
                #endregion

                #region 明细表
                // When Detail is null or empty, neither Delete1 nor any insert touches the detail
                // table, so detail rows already stored under this sheet number are left as they
                // are.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    absMaUpFlagStatusDI.Delete1(req.Master.SheetNo, "ma_t_receiving_note_detail"); //删除原始数据
                    foreach (var x in req.Detail)
                    {
                        absMaUpFlagStatusDI.InsertReceivingNoteDetail(x);
                    }
                }
                #endregion

                // The result of this final call becomes the method's result, and the return values
                // of the earlier calls are not inspected. An exception in any earlier step skips
                // the steps after it and goes to the catch.
                ret = absMaUpFlagStatusDI.InsertReceivingNote(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // The finally block still runs after this return, releasing the monitor while
                // leaving the expiry mark in place.
                return CommonDealReturnModel.Fail<MaPrInsertReceivingNoteResp>(ret, (-9).ToString(), ex.Message);
            }
            finally
            {
				// ExpireDate is left set here, so a repeat save of the same sheet within the
				// 3 seconds is refused by the check above.
                System.Threading.Monitor.Exit(lockObj);
            }

            // Reached only when the try block completes, carrying the model set by the final
            // insert call.
            return ret;
        }

        /// <summary>
        /// 保存申请单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertRequestResp> MaPrInsertRequest(MaPrInsertRequestReq req)
        {
            var ret = new ReturnModel<MaPrInsertRequestResp>();
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            System.Threading.Monitor.Enter(lockObj);
            // Same 3-second guard as the receiving-note save, applied to the lock object for this
            // request's sheet number.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                System.Threading.Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertRequestResp>(ret, (-9).ToString(), $"3s内不能重复保存");
            }
			// Set before the try, so a failed request save also holds off retries until the 3
			// seconds pass.
			lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                //防止单据重复上传
                var delResp = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_request_master");
                // A non-null CheckReCall result for the request master table ends the save with
                // its status and message.
                if (delResp != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertRequestResp>(ret, delResp.StatusNo, delResp.Message, new MaPrInsertRequestResp { SheetNo = delResp.Data });
                }


                // Request tables are written through the request data-access object, while
                // CheckReCall above uses the upload-flag object.
                var absInterfaceMaUpFlagStatusDI = RequestDI.AbsRequestDI.Create(req.MELROVANCustId);
                #region 单据表
                // The master table is passed to Delete1 before its insert, in the same order used
                // for receiving notes.
                absInterfaceMaUpFlagStatusDI.Delete1(req.Master.SheetNo,"ma_t_request_master");//删除原始数据
                absInterfaceMaUpFlagStatusDI.InsertRequestMaster(req.Master);
                #endregion

                #region 明细表
                // Detail rows are rewritten only when the request carries at least one detail.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    absInterfaceMaUpFlagStatusDI.Delete1(req.Master.SheetNo, "ma_t_request_detail"); //删除原始数据
                    foreach (var x in req.Detail)
                    {
                        absInterfaceMaUpFlagStatusDI.InsertRequestDetail(x);
                    }
                }
                #endregion

                // The data layer's model for this sheet number is returned unchanged.
                ret = absInterfaceMaUpFlagStatusDI.InsertRequest(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<MaPrInsertRequestResp>(ret, (-9).ToString(), ex.Message);
            }
            finally
            {
				// The 3-second mark stays set, so a repeat save within 3 seconds is refused.
                System.Threading.Monitor.Exit(lockObj);
            }

            return ret;
        }

        /// <summary>
        /// 【进货管理】根据单号查找进货单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetReceivingNoteInfoResp>> MaPrGetReceivingNoteInfo(MaPrGetReceivingNoteInfoReq req)
        {
            try
            {
                // The data layer's ReturnModel is returned without wrapping, so its status and
                // payload reach the caller untouched.
                return ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingNoteInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                // Built only on failure, because the success path returns the data layer's own
                // model.
                var ret = new ReturnModel<List<MaPrGetReceivingNoteInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetReceivingNoteInfoResp>>(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 【业务管理】     
        /// <summary>
        /// 发送沟通单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrDsSheetListResp>> MaPrDsSheetList(MaPrDsSheetListReq req)
        {
            try
            {
                // The operator and the range bounds AsFrom and AsTo are passed in that order.
                return SheetDI.AbsSheetDI.Create(req.MELROVANCustId).DsSheetList(req.AsOperNo, req.AsFrom, req.AsTo);
            }
            catch (Exception ex)
            {
                var ret = new ReturnModel<List<MaPrDsSheetListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrDsSheetListResp>>(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 配送单
        /// <summary>
        /// 【出库单】根据审核日期和门店查询配送单表头
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetDeliveryMasterResp>> MaPrGetDeliveryMaster(MaPrGetDeliveryMasterReq req)
        {
            try
            {
                // The delivery masters are filtered by approval date and branch, and the data
                // layer's result is passed through as is.
                return DeliveryDI.AbsDeliveryDI.Create(req.MELROVANCustId).GetDeliveryMaster(req.ApproveDate, req.BranchNo);
            }
            catch (Exception ex)
            {
                var ret = new ReturnModel<List<MaPrGetDeliveryMasterResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetDeliveryMasterResp>>(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion


        #region 采购订单
        /// <summary>
        /// 【采购入库】查询采购订单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetPurchaseOrderOrilist(MaPrGetPurchaseOrderOrilistReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // Unlike the receiving-note list, this query takes no branch filter.
                var dataList = PurchaseOrderDI.AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderOriList(req.BeginDate, req.EndDate, req.OperId, req.SupNo);
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }
        /// <summary>
        /// 【申请单】审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrApproveRequest(MaPrApproveRequestReq req)
        {
            try
            {
                // The operator id comes before the sheet number in this call, and the returned
                // string model is passed through unchanged.
                return RequestDI.AbsRequestDI.Create(req.MELROVANCustId).ApproveRequest(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                var ret = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 【进货退货管理】     
        /// <summary>
        /// 【进货退货管理】查询进货退货单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetReceivingReturnList(MaPrGetReceivingReturnListReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // The whole request is passed through, as in the request list, and only the first
                // result table is used.
                var dataList = ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingReturnList(req);
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }

        /// <summary>
        /// 【进货退货管理】根据单号查找进货退货单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetReceivingReturnInfo(MaPrGetReceivingReturnInfoReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // A null Data gives a successful result with a null table, not a failure.
                var dataList = ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId).GetReceivingReturnInfo(req.SheetNo);//根据单据号获取单据信息
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }

        /// <summary>
        /// 【进货退货管理】保存进货单退货单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertReceivingReturnResp> MaPrInsertReceivingReturn(MaPrInsertReceivingReturnReq req)
        {
            var ret = new ReturnModel<MaPrInsertReceivingReturnResp>();
            // Uses the same per-sheet lock and 3-second rule as the other two save methods.
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            System.Threading.Monitor.Enter(lockObj);
            // Within 3 seconds of the last attempt on this sheet number, the call is refused
            // before any database work.
            if (lockObj.ExpireDate != null && lockObj.ExpireDate >= DateTime.Now)
            {
                System.Threading.Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail<MaPrInsertReceivingReturnResp>(ret, (-9).ToString(), $"3s内不能重复保存");
            }
			// The mark is set before the try and is not cleared in the finally block, so it also
			// covers attempts that fail.
			lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                //防止单据重复上传
                var delResp = UpFlagDI.AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_return_master");
                // A non-null CheckReCall result for the return master table turns into a failure
                // carrying its SheetNo.
                if (delResp != null)
                {
                    return CommonDealReturnModel.Fail<MaPrInsertReceivingReturnResp>(ret, delResp.StatusNo, delResp.Message, new MaPrInsertReceivingReturnResp { SheetNo = delResp.Data });
                }


                var absMaUpFlagStatusDI = ReceivingDI.AbsReceivingDI.Create(req.MELROVANCustId);
                #region 单据表
                // Delete1 runs on the return master table before the new master row is inserted.
                absMaUpFlagStatusDI.Delete1(req.Master.SheetNo, "ma_t_receiving_return_master");//删除原始数据
                absMaUpFlagStatusDI.InsertReceivingReturnMaster(req.Master);
                #endregion

                #region 明细表
                // With no details supplied, the return detail table is not touched for this sheet.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    absMaUpFlagStatusDI.Delete1(req.Master.SheetNo, "ma_t_receiving_return_detail"); //删除原始数据
                    foreach (var x in req.Detail)
                    {
                        absMaUpFlagStatusDI.InsertReceivingReturnDetail(x);
                    }
                }
                #endregion

                // The sheet-level insert runs only after the master and all detail inserts have
                // finished without an exception.
                ret = absMaUpFlagStatusDI.InsertReceivingReturn(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<MaPrInsertReceivingReturnResp>(ret, (-9).ToString(), ex.Message);
            }
            finally
            {
                // This releases the monitor taken above on every path out of the try, while the
                // expiry mark stays set until it lapses.
                System.Threading.Monitor.Exit(lockObj);
            }

            return ret;
        }
        #endregion

        #region 调拨单
        /// <summary>
        /// 根据单号和单据类型查询申请单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrGetRequestInfo(MaPrGetRequestInfoReq req)
        {
            var ret = new ReturnModel<DataTable>();
            try
            {
                // SheetType is passed together with SheetNo, so the same sheet number can give
                // different results for different types.
                var dataList = RequestDI.AbsRequestDI.Create(req.MELROVANCustId).GetRequestInfo(req.SheetNo,req.SheetType);
                return CommonDealReturnModel.Success<DataTable>(ret, dataList?.Data?.Tables[0]);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<DataTable>(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion

        #region 采购入库
        /// <summary>
        /// 【采购入库】查询采购订单信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPurchaseOrderInfoResp>> MaPrGetPurchaseOrderInfo(MaPrGetPurchaseOrderInfoReq req)
        {
            try
            {
                // The whole request goes to the data layer, and its list result is returned
                // without wrapping.
                return PurchaseOrderDI.AbsPurchaseOrderDI.Create(req.MELROVANCustId).GetPurchaseOrderInfo(req);
            }
            catch (Exception ex)
            {
                var ret = new ReturnModel<List<MaPrGetPurchaseOrderInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail<List<MaPrGetPurchaseOrderInfoResp>>(ret, (-9).ToString(), ex.Message);
            }
        }
        #endregion
    }
}
