/*
 * Uploads a price adjustment sheet. Under a lock keyed by the sheet number, it asks the up-flag
 * data layer whether the sheet may be rewritten, then replaces the master, detail and branch rows
 * by delete-then-insert. It finishes with one data-layer call on the sheet number, and that call's
 * result becomes the response. Callers go through Instance. Upload needs req and req.Master to be
 * non-null: the lock is taken before the try block, so a null there throws straight to the caller.
 */
using JalvaRen.Middleware.Common.Component.Common;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PriceadjustmentDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Threading;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 马铃薯上传调价单
    /// </summary>
    public class MaPrInsertPriceadjustmentCore : AccessTokenBaseBLL
    {
        private static MaPrInsertPriceadjustmentCore instanse;
        /// <summary>
        /// Created on the first read; every later read returns that same object.
        /// </summary>
        public static MaPrInsertPriceadjustmentCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertPriceadjustmentCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 马铃薯上传调价单
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<MaPrInsertPriceadjustmentResp> Upload(MaPrInsertPriceadjustmentReq req)
        {
            ReturnModel<MaPrInsertPriceadjustmentResp> rm = new ReturnModel<MaPrInsertPriceadjustmentResp>()
            {
                Data = new MaPrInsertPriceadjustmentResp()
            };
            // Serialises uploads of the same sheet number. The finally block releases the lock by
            // calling GetLock again, so GetLock must return the same object for the same key, or
            // Monitor.Exit throws SynchronizationLockException.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                // A non-null result stops the upload before any row is touched, and its StatusNo,
                // Data and Message are copied into the response instead.
                ReturnModel<string> model = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_priceadjustment_master");
                if (model != null)
                {
                    // StatusNo must be a name or numeric value of ReturnEnum, otherwise Enum.Parse
                    // throws and the catch block builds the response. Returning here still runs
                    // finally, so the lock is released.
                    return rm.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), model.StatusNo)).
                    CommonResult2(new MaPrInsertPriceadjustmentResp { SheetNo = model.Data }).
                    CommonResult3(model.Message).
                    CommonResult4("MaPrInsertPriceadjustmentCore", "Upload").
                    CommonResult5(model.Message).
                    CommonResult6(0);
                }
                // Deleting by sheet number first lets a repeated upload of the same sheet replace
                // its master row rather than add a second one.
                AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_priceadjustment_master");
                AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).InsertPriceadjustmentMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // All deletes run before any insert. If two detail items share a sheet number,
                    // a delete inside the insert loop would remove the row just written for the
                    // first item.
                    foreach (MaTPriceadjustmentDetailReq item in req.Detail)
                    {
                        AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_priceadjustment_detail");
                    }
                    foreach (MaTPriceadjustmentDetailReq item in req.Detail)
                    {
                        AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).InsertPriceadjustmentDetail(item);
                    }
                }
                // Branch rows follow the detail pattern. A null or empty list skips both loops and
                // leaves existing branch rows as they are.
                if (req.Branch != null && req.Branch.Count > 0)
                {
                    foreach (MaTPriceadjustmentBranchReq item in req.Branch)
                    {
                        AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_priceadjustment_branch");
                    }
                    foreach (MaTPriceadjustmentBranchReq item in req.Branch)
                    {
                        AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).InsertPriceadjustmentBranch(item);
                    }
                }
                // The returned model replaces rm entirely, so the Data object created at the start
                // survives only if this line is not reached.
                rm = AbsGetPriceadjustmentDI.Create(req.MELROVANCustId).InsertPriceadjustment(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // rm is passed by ref so ResultException can fill or replace it. The class name
                // and current method name identify where the failure happened.
                ResultException(ref rm, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return rm;
        }
    }
}
