/*
 * Uploads a receiving note sheet. Under a lock keyed by the sheet number, it asks the up-flag data
 * layer whether the sheet may be rewritten, then replaces its master and detail rows by
 * delete-then-insert. It returns the result of the final data-layer call on the sheet number. req
 * and req.Master must be non-null, because the lock is taken before the try block and a null there
 * escapes to the caller.
 */
using JalvaRen.Middleware.Common.Component.Common;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI;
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
    /// 马铃薯上传验货单
    /// </summary>
    public class MaPrInsertReceivingNoteCore : AccessTokenBaseBLL
    {
        private static MaPrInsertReceivingNoteCore instanse;
        /// <summary>
        /// Constructed on first access; every later read returns that same instance.
        /// </summary>
        public static MaPrInsertReceivingNoteCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertReceivingNoteCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 马铃薯上传验货单
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<MaPrInsertReceivingNoteResp> Upload(MaPrInsertReceivingNoteReq req)
        {
            ReturnModel<MaPrInsertReceivingNoteResp> rm = new ReturnModel<MaPrInsertReceivingNoteResp>()
            {
                Data = new MaPrInsertReceivingNoteResp()
            };
            // The key is the master's sheet number, so repeated uploads of one sheet wait for each
            // other.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                // A non-null result stops the upload, and the method returns its status, sheet
                // number and message without touching any rows.
                ReturnModel<string> model = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_receiving_note_master");
                if (model != null)
                {
                    // An early return inside try still runs finally, so the lock is released. A
                    // StatusNo that is not a ReturnEnum value makes Enum.Parse throw into the
                    // catch block.
                    return rm.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), model.StatusNo)).
                    CommonResult2(new MaPrInsertReceivingNoteResp { SheetNo = model.Data }).
                    CommonResult3(model.Message).
                    CommonResult4("MaPrInsertReceivingNoteCore", "Upload").
                    CommonResult5(model.Message).
                    CommonResult6(0);
                }
                // Deleting by sheet number before inserting keeps a re-upload from leaving two
                // master rows.
                AbsReceivingDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_receiving_note_master");
                AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingNoteMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // All deletes precede all inserts, so detail items sharing a sheet number do
                    // not remove rows inserted moments earlier.
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsReceivingDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_receiving_note_detail");
                    }
                    foreach (MaTReceivingNoteDetailReq item in req.Detail)
                    {
                        AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingNoteDetail(item);
                    }
                }
                // On success, the response is exactly what the data layer returns.
                rm = AbsReceivingDI.Create(req.MELROVANCustId).InsertReceivingNote(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // ResultException gets rm by ref and can replace the initial empty response with
                // the error result.
                ResultException(ref rm, ex, GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                // Fetches the lock again by the same key. Monitor.Exit needs the object locked
                // above, or it throws SynchronizationLockException.
                Monitor.Exit(LockHelper.GetLock(req.Master.SheetNo));
            }
            return rm;
        }
    }
}
