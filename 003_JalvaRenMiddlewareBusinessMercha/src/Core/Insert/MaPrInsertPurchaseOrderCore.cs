/*
 * Handles three purchase order operations against one data layer. Upload and
 * InsertPurchaseOrderPlan share the same flow under a per-sheet lock: a re-call check on the
 * receiving note master table, delete-then-insert of the master and detail receiving note rows,
 * and a final data-layer call on the sheet number whose result is returned. They differ only in
 * that final call and in the response type. InsertPurchaseOrderPlanTransfer takes no lock and does
 * no check; it passes the sheet number and operator id straight to the data layer.
 */
using JalvaRen.Middleware.Common.Component.Common;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Threading;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 马铃薯上传补货单
    /// </summary>
    public class MaPrInsertPurchaseOrderCore : AccessTokenBaseBLL
    {
        private static MaPrInsertPurchaseOrderCore instanse;
        /// <summary>
        /// Lazily created: the first read constructs it and later reads reuse it.
        /// </summary>
        public static MaPrInsertPurchaseOrderCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertPurchaseOrderCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 马铃薯上传补货单
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<MaPrInsertPurchaseOrderResp> Upload(MaPrInsertPurchaseOrderReq req)
        {
            ReturnModel<MaPrInsertPurchaseOrderResp> rm = new ReturnModel<MaPrInsertPurchaseOrderResp>()
            {
                Data = new MaPrInsertPurchaseOrderResp()
            };
            // Upload and InsertPurchaseOrderPlan lock on the same sheet-number key and write the
            // same receiving note tables, so the two calls for one sheet number run one after the
            // other. Release in finally needs GetLock to return this same object again.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                // A non-null result ends the upload before any delete, reporting the status, sheet
                // number and message from the check.
                ReturnModel<string> model = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (model != null)
                {
                    // Enum.Parse throws if StatusNo is not a ReturnEnum value. The catch block
                    // then shapes the response, and finally still releases the lock.
                    return rm.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), model.StatusNo)).
                    CommonResult2(new MaPrInsertPurchaseOrderResp { SheetNo = model.Data }).
                    CommonResult3(model.Message).
                    CommonResult4("MaPrInsertStocktakingCore", "Upload").
                    CommonResult5(model.Message).
                    CommonResult6(0);
                }
                // Deleting first means uploading the same sheet again overwrites its master row.
                AbsPurchaseOrderDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");
                AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertReceivingNoteMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // Every detail delete completes before the first insert, so details sharing a
                    // sheet number are not wiped by a later delete. With a null or empty Detail
                    // list, only the master is rewritten.
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsPurchaseOrderDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_receiving_note_detail");
                    }
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertReceivingNoteDetail(item);
                    }
                }
                // The data layer's model replaces rm, so its status and Data are what the caller
                // sees on success.
                rm = AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertPurchaseOrder(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // rm goes by ref so ResultException can set the error result. The type and method
                // name locate the failure.
                ResultException(ref rm, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return rm;
        }

        /// <summary>
        /// 马铃薯上传采购计划
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<InsertPurchaseOrderPlanResp> InsertPurchaseOrderPlan(InsertPurchaseOrderPlanReq req)
        {
            // Same steps as Upload, reading the same request fields, so the master and details
            // land in the receiving note tables before the plan call.
            ReturnModel<InsertPurchaseOrderPlanResp> rm = new ReturnModel<InsertPurchaseOrderPlanResp>()
            {
                Data = new InsertPurchaseOrderPlanResp()
            };
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                // Checked against the receiving note master table, the same table the following
                // deletes and inserts use.
                ReturnModel<string> model = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (model != null)
                {
                    return rm.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), model.StatusNo)).
                    CommonResult2(new InsertPurchaseOrderPlanResp { SheetNo = model.Data }).
                    CommonResult3(model.Message).
                    CommonResult4("MaPrInsertStocktakingCore", "Upload").
                    CommonResult5(model.Message).
                    CommonResult6(0);
                }
                AbsPurchaseOrderDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");
                AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertReceivingNoteMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // As in Upload, every detail delete runs before any insert, so rows sharing a
                    // sheet number are not removed after being written.
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsPurchaseOrderDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_receiving_note_detail");
                    }
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertReceivingNoteDetail(item);
                    }
                }
                // Only this call differs from Upload, and its result becomes the response.
                rm = AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertPurchaseOrderPlan(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                ResultException(ref rm, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return rm;
        }

        /// <summary>
        /// 审核采购单转ERP审核（多点版）
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<string> InsertPurchaseOrderPlanTransfer(InsertPurchaseOrderPlanTransferReq req)
        {
            // Returned only when the data-layer call throws, after ResultException has filled it
            // by ref.
            ReturnModel<string> rm = new ReturnModel<string>()
            {
                Data = ""
            };
            try
            {
                // No lock and no re-call check here. The data layer's model is returned unchanged,
                // so whatever status it reports reaches the caller as is.
                return AbsPurchaseOrderDI.Create(req.MELROVANCustId).InsertPurchaseOrderPlanTransfer(req.SheetNo, req.OperId);
            }
            catch (Exception ex)
            {
                ResultException(ref rm, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return rm;
        }
    }
}
