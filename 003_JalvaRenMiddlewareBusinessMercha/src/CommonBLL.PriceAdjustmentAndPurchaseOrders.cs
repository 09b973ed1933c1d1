/*
 * Offers price-adjustment and purchase-order operations for the merchant assistant. Each operation
 * builds a data-access object for the request's customer and passes the request fields straight to
 * it. Reads and approvals wrap that single call so that an exception becomes a logged failure
 * result. The three save methods follow one pattern: take a lock object for the sheet, refuse a
 * repeat save within three seconds, check the sheet through CheckReCall, then delete and re-insert
 * the master rows and, when supplied, the child rows. Approving a purchase order may also start a
 * background message push before the approval itself runs.
 */
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Model.MerchantAssistant.SharedDTO;
using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// Business entry points for the merchant assistant. Each call builds its data-access object
    /// from the request's MELROVANCustId, and most convert any exception into a failed ReturnModel
    /// instead of throwing.
    /// </summary>
    public partial class CommonBLL
    {
        #region 价格调整
        /// <summary>
        /// 获取价格调整分部列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>> MaPrGetPriceadjustmentBranchList(MaPrGetPriceadjustmentBranchListReq req)
        {
            try
            {
                // The data-access object is chosen per request from MELROVANCustId, so calls for
                // different customers never share one.
                var di= AbsGetPriceadjustmentDI.Create(req.MELROVANCustId);
                // The data layer's ReturnModel is returned unchanged, so its success or failure
                // reaches the caller as is; only exceptions are turned into a failure here.
                return di.GetPriceadjustmentBranchList(req.SheetNo);
            }
            catch (Exception ex)
            {
                // The failure code is the numeric value of SystemStatusCodeEnum.Exception written
                // as a string, and the message is the raw exception text; the log entry is tagged
                // with "DWT:" plus the method name.
                ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>> result = new ReturnModel<List<MaPrGetPriceadjustmentBranchListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }

        /// <summary>
        /// 获取价格调整商品列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentInfoResp>> MaPrGetPriceadjustmentInfo(MaPrGetPriceadjustmentInfoReq req)
        {
            try
            {
                var di = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId);
                // Fetches the goods lines of one price-adjustment sheet by SheetNo; errors are
                // handled the same way as in the branch list above.
                return di.GetPriceadjustmentInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetPriceadjustmentInfoResp>> result = new ReturnModel<List<MaPrGetPriceadjustmentInfoResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }

        /// <summary>
        /// 获取价格调整单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPriceadjustmentListResp>> MaPrGetPriceadjustmentList(MaPrGetPriceadjustmentListReq req)
        {
            try
            {
                var di = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId);
                // BeginDate, EndDate and OperId are passed through as given; any range or operator
                // filtering is left to the data layer.
                return di.GetPriceadjustmentList(req.BeginDate, req.EndDate, req.OperId);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetPriceadjustmentListResp>> result = new ReturnModel<List<MaPrGetPriceadjustmentListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }

        /// <summary>
        /// 新增价格调整单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<MaPrInsertPriceadjustmentResp> MaPrInsertPriceadjustment(MaPrInsertPriceadjustmentReq req)
        {
            // result stays empty until the final data-layer call replaces it, so each early return
            // calls Fail on this fresh instance.
            ReturnModel<MaPrInsertPriceadjustmentResp> result = new ReturnModel<MaPrInsertPriceadjustmentResp>();
            // req.Master must be non-null: its SheetNo is read here, before the try, so a missing
            // master throws to the caller instead of becoming a failure result.
            var lockVal = LockHelper.GetLock(req.Master.SheetNo);
            // Monitor.Enter blocks a concurrent save that gets the same lock object until this one
            // exits, which includes all the database work below; the waiting caller then sees the
            // fresh stamp and is refused.
            Monitor.Enter(lockVal);
            // A stamp still in the future means a save of this sheet began less than three seconds
            // ago. Example: a save at t=0s sets ExpireDate to t=3s; another at t=2s is refused and
            // one at t=4s proceeds. Because the test is >=, a call at exactly t=3s is still
            // refused.
            if (lockVal.ExpireDate != null && lockVal.ExpireDate >= DateTime.Now)
            {
                // This return sits outside the try, so the monitor has to be released by hand
                // here; the finally block does not cover it.
                Monitor.Exit(lockVal);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(), "3s内不能重复保存");
            }
            // The stamp is set before any database work, so even a save that fails below blocks
            // retries for three seconds.
            lockVal.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // CheckReCall gets the sheet number and the master table name. A non-null answer
                // stops the save, and its StatusNo, Message and Data (as SheetNo) are returned as
                // the failure.
                var recheckret = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_priceadjustment_master");
                if (recheckret != null)
                {
                    return result.Fail(recheckret.StatusNo, recheckret.Message, new MaPrInsertPriceadjustmentResp { SheetNo = recheckret.Data });

                }
                // Saving replaces the sheet: the master rows for this SheetNo are deleted, then
                // the request's master is inserted.
                var di = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId);
                //先删除
                di.Delete1(req.Master.SheetNo, "ma_t_priceadjustment_master");

                di.InsertPriceadjustmentMaster(req.Master);

                // Detail rows are deleted and re-inserted only when the request carries at least
                // one; a null or empty Detail leaves the stored lines of this sheet untouched.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    di.Delete1(req.Master.SheetNo, "ma_t_priceadjustment_detail");
                    foreach (var item in req.Detail)
                    {
                        di.InsertPriceadjustmentDetail(item);
                    }
                }
                // Branch rows follow the same rule as the details: only a non-empty Branch list
                // replaces them.
                if (req.Branch != null && req.Branch.Count > 0)
                {
                    di.Delete1(req.Master.SheetNo, "ma_t_priceadjustment_branch");
                    foreach (var item in req.Branch)
                    {
                        di.InsertPriceadjustmentBranch(item);
                    }
                }
                // Once the rows are written, InsertPriceadjustment is called with the sheet
                // number, and its ReturnModel becomes the method's result in place of the empty
                // one.
                result = di.InsertPriceadjustment(req.Master.SheetNo);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                // Any failure after the stamp was set is returned as an exception-status failure
                // carrying the exception message. The finally block still releases the lock.
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
            finally
            {
                // The stamp is left set, so whether this save succeeded or failed, the next save
                // of the same sheet within the three seconds is refused.
                Monitor.Exit(lockVal);
            }
            return result;
        }

        /// <summary>
        /// Approves the sheet by passing OperId and SheetNo to the data layer; exceptions become a
        /// failure result, as in the reads.
        /// </summary>
        public ReturnModel<string> MaPrApprovePriceadjustment(MaPrApprovePriceadjustmentReq req)
        {
            try
            {
                var di = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId);
                return di.ApprovePriceadjustment(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }
        #endregion 价格调整


        #region  待出采购单

        /// <summary>
        /// Approves a purchase order. When both SupNo and BranchName are non-blank, it also posts a
        /// notification to the merchant-assistant service in the background. The push is not
        /// awaited, so it may run before or after the approval, and its outcome never changes the
        /// approval result.
        /// </summary>
        public ReturnModel<string> MaPrApprovePurchaseOrder(MaPrApprovePurchaseOrderReq req)
        {
            if(!string.IsNullOrWhiteSpace(req.SupNo)&& !string.IsNullOrWhiteSpace(req.BranchName))
            {
                try
                {
                    // StartNew returns at once, so the catch below only sees exceptions thrown
                    // while scheduling the task, not failures of the HTTP post inside it.
                    Task.Factory.StartNew(() => {
                        var url = BaseApi.RequestUrl._merchantassistantUrl + "/api/MerchantAssistantApi/MPYouCai/TryMessagePush";
                        // The client code from system settings is sent as both ClientCode and
                        // StoreCode. The message text names the ordering branch, and the sheet
                        // number, row quantity, total amount and memo come from the request.
                        var reqmodel = new
                        {
                            ClientCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode,
                            BranchId = req.BranchId,
                            SupCode = req.SupNo,
                            StoreCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode,
                            WxAppId = "YOUR_WX_TEMPLATE_ID",
                            RespType = "0",
                            AdminOpenid = "test",
                            Content = string.Format("来自【{0}】的订货，请处理", req.BranchName),
                            SheetNo = req.SheetNo,
                            TotalQty = req.RowQty,
                            TotalSum = req.TotalAmt,
                            Remark=req.Memo
                        };

                        // The anonymous object is serialized to JSON as the request body, and the
                        // response is discarded.
                        HttpHelper.PostHttp(url, JsonHelper.JsonConvertSerialize(reqmodel));
                    });
                }catch(Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "TryMessagePush", ex);
                }
                 
            }
            // The approval runs whether or not a push was started.
            try
            {
                var di = AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                return di.ApprovePurchaseOrder(req.OperId, req.SheetNo);
            }
            catch (Exception ex)
            {
                ReturnModel<string> result = new ReturnModel<string>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }

        /// <summary>
        /// 获取待出采购单列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetPurchaseOrderListResp>> MaPrGetPurchaseOrderList(MaPrGetPurchaseOrderListReq req)
        {
            try
            {
                var di = AbsPurchaseOrderDI.Create(req.MELROVANCustId);
                // All six filters are passed to the data layer in this order; empty values are not
                // removed here.
                return di.GetPurchaseOrderList(req.BeginDate, req.EndDate, req.OperId,req.SupNo,req.SheetNo,req.BranchNo);
            }
            catch (Exception ex)
            {
                ReturnModel<List<MaPrGetPurchaseOrderListResp>> result = new ReturnModel<List<MaPrGetPurchaseOrderListResp>>();
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
        }

        /// <summary>
        /// Saves a receiving-note sheet with the same lock, three-second stamp, recall check and
        /// delete-then-insert steps as the price-adjustment save, but without branch rows.
        /// </summary>
        public ReturnModel<MaPrInsertPurchaseOrderResp>  MaPrInsertPurchaseOrder(MaPrInsertPurchaseOrderReq req)
        {
            var result = new ReturnModel<MaPrInsertPurchaseOrderResp>();
            var lockVal = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(lockVal);
            if (lockVal.ExpireDate != null && lockVal.ExpireDate >= DateTime.Now)
            {
                Monitor.Exit(lockVal);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(), "3s内不能重复保存");
            }
            lockVal.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // The recall check uses the receiving-note master table, the same table that is
                // deleted and refilled below.
                var recheckret = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (recheckret != null)
                {
                    return result.Fail(recheckret.StatusNo, recheckret.Message, new MaPrInsertPurchaseOrderResp { SheetNo = recheckret.Data });

                }
                var di = AbsPurchaseOrderDI.Create(req.MELROVANCustId);

                //先删除
                di.Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");

                di.InsertReceivingNoteMaster(req.Master);

                // Only a non-empty Detail replaces the stored detail lines; otherwise the existing
                // lines of this sheet stay as they are.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    di.Delete1(req.Master.SheetNo, "ma_t_receiving_note_detail");
                    foreach (var item in req.Detail)
                    {
                        di.InsertReceivingNoteDetail(item);
                    }
                }
         
                // InsertPurchaseOrder is called last with the sheet number, and its ReturnModel is
                // what the caller receives.
                result = di.InsertPurchaseOrder(req.Master.SheetNo);

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
            finally
            {
                Monitor.Exit(lockVal);
            }
            return result;
        }
        /// <summary>
        /// Follows the same steps as MaPrInsertPurchaseOrder up to writing the detail rows, but
        /// never calls InsertPurchaseOrder; success is built here from the request's own SheetNo.
        /// </summary>
        public ReturnModel<MaPrInsertPurchaseOrderResp> MaPrInsertPurchaseOrderForMP(MaPrInsertPurchaseOrderReq req)
        {
            // Unlike the other saves, this instance is kept and filled with Success, so the same
            // object is what gets returned at the end.
            var result = new ReturnModel<MaPrInsertPurchaseOrderResp>();
            var lockVal = LockHelper.GetLock(req.Master.SheetNo);
            Monitor.Enter(lockVal);
            if (lockVal.ExpireDate != null && lockVal.ExpireDate >= DateTime.Now)
            {
                Monitor.Exit(lockVal);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(), "3s内不能重复保存");
            }
            lockVal.ExpireDate = DateTime.Now.AddSeconds(3);
            try
            {
                // A non-null recall answer ends the save with its status, its message and the
                // sheet number it reports.
                var recheckret = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (recheckret != null)
                {
                    return result.Fail(recheckret.StatusNo, recheckret.Message, new MaPrInsertPurchaseOrderResp { SheetNo = recheckret.Data });
                }
                var di = AbsPurchaseOrderDI.Create(req.MELROVANCustId);

                //先删除
                di.Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");

                di.InsertReceivingNoteMaster(req.Master);

                if (req.Detail != null && req.Detail.Count > 0)
                {
                    di.Delete1(req.Master.SheetNo, "ma_t_receiving_note_detail");
                    foreach (var item in req.Detail)
                    {
                        di.InsertReceivingNoteDetail(item);
                    }
                }
                //返回对应SheetNo
                
                result.Success(new MaPrInsertPurchaseOrderResp { SheetNo = req.Master.SheetNo });

            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "DWT:" + MethodBase.GetCurrentMethod().Name, ex);
                return result.Fail(((int)SystemStatusCodeEnum.Exception).ToString(),
                                    ex.Message);
            }
            finally
            {
                // The stamp is left set, so a save of this sheet within its three seconds is
                // refused.
                Monitor.Exit(lockVal);
            }
            return result;
        }
        #endregion  待出采购单
    }
}
