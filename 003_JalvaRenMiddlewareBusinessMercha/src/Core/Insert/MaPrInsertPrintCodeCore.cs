/*
 * Uploads a print code sheet. Under a lock keyed by the sheet number, it checks with the up-flag
 * data layer whether the sheet may be rewritten, then replaces the master and detail rows by
 * delete-then-insert. It returns whatever the final print data-layer call on the sheet number
 * reports.
 */
using JalvaRen.Middleware.Common.Component.Common;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.PrintDI;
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
    /// 马铃薯上传打印码
    /// </summary>
    public class MaPrInsertPrintCodeCore : AccessTokenBaseBLL
    {
        private static MaPrInsertPrintCodeCore instanse;
        /// <summary>
        /// Built on first access and reused on every later read.
        /// </summary>
        public static MaPrInsertPrintCodeCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertPrintCodeCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 马铃薯上传打印码
        /// </summary>
        /// <param name="req"></param>
        public ReturnModel<MaPrInsertPrintCodeResp> Upload(MaPrInsertPrintCodeReq req)
        {
            ReturnModel<MaPrInsertPrintCodeResp> rm = new ReturnModel<MaPrInsertPrintCodeResp>()
            {
                Data = new MaPrInsertPrintCodeResp()
            };
            // The lock object is fetched again in finally for Monitor.Exit, so GetLock must return
            // the same instance for a given sheet number.
            Monitor.Enter(LockHelper.GetLock(req.Master.SheetNo));
            try
            {
                // A non-null result ends the upload before any delete or insert.
                ReturnModel<string> model = AbsUpFlagStatusDI.Create(req.MELROVANCustId).CheckReCall(req.Master.SheetNo, "ma_t_print_code_master");
                if (model != null)
                {
                    // An unparsable StatusNo makes Enum.Parse throw, and the catch block turns
                    // that into the response. The early return still releases the lock in finally.
                    return rm.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), model.StatusNo)).
                    CommonResult2(new MaPrInsertPrintCodeResp { SheetNo = model.Data }).
                    CommonResult3(model.Message).
                    CommonResult4("MaPrInsertPrintCodeCore", "Upload").
                    CommonResult5(model).
                    CommonResult6(0);
                }
                // Removing the master by sheet number before inserting makes a re-upload of the
                // same sheet replace its master row instead of duplicating it.
                AbsPrintDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_print_code_master");
                AbsPrintDI.Create(req.MELROVANCustId).InsertPrintCodeMaster(req.Master);
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // Deletes for every detail item finish before the first insert, so items
                    // sharing a sheet number do not erase each other. A null or empty Detail list
                    // leaves existing detail rows untouched.
                    foreach (MaTPrintCodeDetailReq item in req.Detail)
                    {
                        AbsPrintDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_print_code_detail");
                    }
                    foreach (MaTPrintCodeDetailReq item in req.Detail)
                    {
                        AbsPrintDI.Create(req.MELROVANCustId).InsertPrintCodeDetail(item);
                    }
                }
                // Its result becomes the response, discarding the empty Data set up at the start.
                rm = AbsPrintDI.Create(req.MELROVANCustId).InsertPrintCode(req.Master.SheetNo);
            }
            catch (Exception ex)
            {
                // rm is passed by ref so the handler can set the error result on it, tagged with
                // this type and method name.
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
