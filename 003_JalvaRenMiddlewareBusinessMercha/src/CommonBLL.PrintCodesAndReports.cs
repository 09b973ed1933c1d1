/*
 * Handles merchant-assistant requests. There are two saves, fast stocktaking and print code, and a
 * set of queries and one approval. Each call creates a data-access object from req.MELROVANCustId
 * and returns that layer's ReturnModel. Any exception is logged under the method name and turned
 * into a failure with status "-9" and the exception's message. The two saves share one pattern:
 * take a lock object for the sheet number, reject a repeat save within three seconds, stop if the
 * recall check returns something, replace the master and detail rows, then take the result from a
 * final data-layer call.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PrintDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ReportDI;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    using Common = JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    public partial class CommonBLL
    {
        /// <summary>
        /// 提交快速盘点
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertFastStocktakingResp> MaPrInsertFastStocktaking(MaPrInsertFastStocktakingReq req)
        {
            var result = new ReturnModel<MaPrInsertFastStocktakingResp>();
            // Monitor.Enter blocks while another thread holds this object's monitor, so the expiry
            // check and update below are done under the lock.
            LockObj lockObj = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(lockObj);
            // Example: a save at time t sets the expiry to t+3s. A second call at t+2s finds the
            // expiry still ahead of now and fails with "-9". A call at t+4s passes.
            if (lockObj.ExpireDate >= DateTime.Now)
            {
                // This return sits outside the try, so the finally block would not release the
                // monitor; it has to be exited by hand here.
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);
            }
            // The expiry is set before the try, so the three-second window starts even when the
            // work below fails or returns early.
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                var upFlagDI = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                // A non-null result stops the save with no rows deleted or written. Its StatusNo
                // and Message become the failure, and its Data is returned as the SheetNo.
                var reCall = upFlagDI.CheckReCall(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                if (reCall != null) { return CommonDealReturnModel.Fail(result, reCall.StatusNo, reCall.Message, new MaPrInsertFastStocktakingResp { SheetNo = reCall.Data }); }
                var stockDI = AbsStockDI.Create(req.MELROVANCustId);
                // The master row for this sheet is deleted first, so resubmitting the same SheetNo
                // replaces the row rather than adding a second one.
                stockDI.Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_master");
                stockDI.InsertFastStocktakingMaster(req.Master);
                // Existing detail rows are deleted and reinserted only when new details arrive. A
                // null or empty Detail list replaces the master but leaves any earlier detail rows
                // in place.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    stockDI.Delete1(req.Master.SheetNo, "ma_t_fast_stocktaking_detail");
                    stockDI.InsertFastStocktakingDetail(req.Detail);
                }
                // The method's result comes only from this call; the delete and insert calls above
                // affect the outcome only by throwing.
                result = stockDI.InsertFastStocktaking(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // The log entry is tagged "DWT:" plus the running method's name, found by
                // reflection.
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                // Returning from the catch still runs the finally block, so the monitor is
                // released on this path too.
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
             finally
            {
                // The expiry is left set, so the same sheet cannot be saved again within the
                // three seconds, success or failure.
                // Every path that leaves the try, including the early recall return and the catch,
                // passes through here, so the monitor is always exited exactly once after the
                // Enter above.
                Monitor.Exit(lockObj);
            }

            return result;
        }

        /// <summary>
        /// 根据转入或转出查询供应商清单     
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSupplierListQueryResp>> MaPrGetSupplierListQuery(MaPrGetSupplierListQueryReq req)
        {
            try
            {
                // The data layer's ReturnModel is returned unchanged; a new result is built only
                // when that layer throws.
                return AbsSupInfoDI.Create(req.MELROVANCustId).GetSupplierListQuery(req.OperId, req.QueryType, req.SheetType);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrGetSupplierListQueryResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// Saves a print-code sheet in the same steps as the fast stocktaking save. The differences
        /// are that the result object is created after the lock is taken and that detail rows are
        /// inserted one at a time.
        /// </summary>
        public ReturnModel<MaPrInsertPrintCodeResp> MaPrInsertPrintCode(MaPrInsertPrintCodeReq req)
        {
            var lockObj = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(lockObj);
            var result = new ReturnModel<MaPrInsertPrintCodeResp>();
            // The same three-second rule applies as in the stocktaking save: an expiry still ahead
            // of now fails with "-9".
            if (lockObj.ExpireDate >= DateTime.Now)
            {
                // This return is also outside the try, so the monitor must be exited before
                // returning.
                Monitor.Exit(lockObj);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), "3s内不能重复保存", null);
            }
            lockObj.ExpireDate = DateTime.Now.AddSeconds(3);

            try
            {
                var upFlagDI = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                var reCall = upFlagDI.CheckReCall(req.Master.SheetNo, "ma_t_print_code_master");
                // As in the stocktaking save, a non-null recall result ends the call before any
                // rows are touched.
                if (reCall != null) { return CommonDealReturnModel.Fail(result, reCall.StatusNo, reCall.Message, new MaPrInsertPrintCodeResp { SheetNo = reCall.Data }); }
                var print = AbsPrintDI.Create(req.MELROVANCustId);
                // The master row is deleted, then reinserted, so a repeated SheetNo overwrites its
                // earlier master row.
                print.Delete1(req.Master.SheetNo, "ma_t_print_code_master");
                print.InsertPrintCodeMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    print.Delete1(req.Master.SheetNo, "ma_t_print_code_detail");
                    // Each detail is sent in its own call. If one throws, the loop stops and
                    // control goes to the catch, and the rows before it have already been passed
                    // to the data layer.
                    foreach (var item in req.Detail)
                    {
                        print.InsertPrintCodeDetail(item);
                    }
                }
                // The returned result comes only from this final call.
                result = print.InsertPrintCode(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
            finally
            {
                // All exits from the try, including the recall return and the catch, release the
                // monitor here once.
                Monitor.Exit(lockObj);
            }
            return result;
        }

        /// <summary>
        /// 打印单列表查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPrintCodeListResp>> MaPrGetPrintCodeList(MaPrGetPrintCodeListReq req)
        {
            try
            {
                // The date range and operator are passed through without checks; any filtering or
                // validation happens in the data layer.
                return AbsPrintDI.Create(req.MELROVANCustId).GetPrintCodeList(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrGetPrintCodeListResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 打印单详情
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPrintCodeInfoResp>> MaPrGetPrintCodeInfo(MaPrGetPrintCodeInfoReq req)
        {
            try
            {
                // The details come back as a list keyed only by SheetNo.
                return AbsPrintDI.Create(req.MELROVANCustId).GetPrintCodeInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrGetPrintCodeInfoResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取商品详细信息 (PO)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetPosItemDetailResp> MaPrGetPosItemDetail(MaPrGetPosItemDetailReq req)
        {
            try
            {
                // The whole request object is handed to the data layer rather than selected
                // fields.
                return AbsItemDI.Create(req.MELROVANCustId).GetPosItemDetail(req);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<MaPrGetPosItemDetailResp>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 快速盘点单审核
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> MaPrApproveFastStocktaking(MaPrApproveFastStocktakingReq req)
        {
            try
            {
                // Unlike the saves, the approval takes no per-sheet lock and has no three-second
                // guard, so two concurrent approvals of one sheet both reach the data layer.
                return AbsStockDI.Create(req.MELROVANCustId).ApproveFastStocktaking(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<string>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 商品规格说明
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrReportItemspecResp>> MaPrReportItemspec(MaPrReportItemspecReq req)
        {
            try
            {
                // The item, operator and branch are passed in that order to the report layer.
                return AbsReportDI.Create(req.MELROVANCustId).ReportItemspec(req.ItemId, req.OperId, req.BranchId);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrReportItemspecResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 获取会员详细信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrGetPosVipDetailResp> MaPrGetPosVipDetail(MaPrGetPosVipDetailReq req)
        {
            try
            {
                // A two-element array is passed by ref as the call requires. Whatever the data
                // layer writes into it is discarded, and only the returned model is used.
                object[] sheetAddress = new object[2];
                return AbsVipInfoDI.Create(req.MELROVANCustId).GetPosVipDetail(req.VipNo, ref sheetAddress);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<MaPrGetPosVipDetailResp>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 单品信息查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<DataTable> MaPrReportIteminfo(MaPrReportIteminfoReq req)
        {
            var result = new ReturnModel<DataTable>();

            try
            {
                var reports = AbsReportDI.Create(req.MELROVANCustId).ReportIteminfo(req.ItemId, req.BranchId, req.Barcode);
                // If reports or its Data is null, the null-conditionals yield a null table, and
                // the call still reports success with count 0 and "成功". A DataSet with no tables
                // makes Tables[0] throw, which the catch turns into "-9".
                return CommonDealReturnModel.Success(result, reports?.Data?.Tables[0], null, 0, "成功");
            }
            catch (Exception ex)
            {
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 商品柜台库存(API)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrReportItemstockBranchResp>> MaPrReportItemstockBranch(MaPrReportItemstockBranchReq req)
        {
            try
            {
                // The arguments are positional (item, operator, barcode) and must stay in the data
                // layer's parameter order.
                return AbsReportDI.Create(req.MELROVANCustId).ReportItemstockBranch(req.ItemId, req.OperId, req.Barcode);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrReportItemstockBranchResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }

        /// <summary>
        /// 即时库存查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrReportItemstockResp>> MaPrReportItemstock(MaPrReportItemstockReq req)
        {
            try
            {
                // Eleven filters are passed positionally, and their order must match the
                // ReportItemstock signature. Because several share plain types, a swap would still
                // compile but send the wrong values.
                return AbsReportDI.Create(req.MELROVANCustId).ReportItemstock(req.ItemId, req.BranchId, req.ItemClsId, req.SupNo, req.ItemIdTemp, req.PageSize, req.Barcode, req.ItemBrand, req.Status, req.Computer, req.StockQty);
            }
            catch (Exception ex)
            {
                var result = new ReturnModel<List<MaPrReportItemstockResp>>();
                Common.LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + System.Reflection.MethodInfo.GetCurrentMethod().Name, ex);
                return CommonDealReturnModel.Fail(result, (-9).ToString(), ex.Message, null);
            }
        }
    }
}
