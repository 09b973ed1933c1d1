/*
 * Uploads a transfer-out sheet by replacing its stored rows, with one lock per sheet number so the
 * same sheet is processed by one request at a time. A recall status from CheckReCall is returned
 * right away with no data change. Otherwise the master is deleted and reinserted, all listed
 * details are deleted and then reinserted, and InsertTransferOut records the upload and produces
 * the returned result. Errors are written into the result by the inherited ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 调拨出库单上传
    /// </summary>
    public class MaPrInsertTransferOutCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Lazily built shared instance returned by Instance.
        /// </summary>
        private static MaPrInsertTransferOutCore instanse;

        public static MaPrInsertTransferOutCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertTransferOutCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 调拨出库单上传
        /// </summary>
        public ReturnModel<MaPrInsertTransferOutResp> Upload(MaPrInsertTransferOutReq req)
        {
            ReturnModel<MaPrInsertTransferOutResp> result = new ReturnModel<MaPrInsertTransferOutResp>()
            {
                Data = new MaPrInsertTransferOutResp()
            };
            // Lock keyed by Master.SheetNo around the whole upload. A null Master throws here,
            // before the try, rather than becoming an error result.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    var Up = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                    // When the transfer-out master table has a recall entry for this sheet, its
                    // StatusNo is parsed as a ReturnEnum name or number, its Data becomes the
                    // SheetNo, and nothing is deleted.
                    var ReCall = Up.CheckReCall(req.Master.SheetNo, "ma_t_transfer_out_master");
                    if (ReCall != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), ReCall.StatusNo)).CommonResult2(new MaPrInsertTransferOutResp() { SheetNo = ReCall.Data }).CommonResult3(ReCall.Message).CommonResult4(nameof(MaPrInsertTransferOutCore), "Upload").CommonResult5(ReCall.Message).CommonResult6(0);
                    }
                    //账单主表Delete
                    AbsTransferDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_transfer_out_master");
                    //账单主表Insert
                    var sStocktake = AbsTransferDI.Create(req.MELROVANCustId);
                    // Runs after the old master row is deleted, so resending a sheet replaces its
                    // master instead of adding a second one.
                    sStocktake.InsertTransferOutMaster(req.Master);

                    //账单明细表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        //账单明细表Delete
                        foreach (var item in req.Detail)
                        {
                            // The deletes loop finishes before the insert loop begins. Details
                            // that share a SheetNo therefore only cause repeated deletes and never
                            // remove a newly inserted row.
                            AbsTransferDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_transfer_out_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTransferDI.Create(req.MELROVANCustId).InsertTransferOutDetail(item);
                        }
                    }

                    //上传标识
                    result = AbsTransferDI.Create(req.MELROVANCustId).InsertTransferOut(req.Master.SheetNo);

                }
                catch (Exception e)
                {
                    ResultException<MaPrInsertTransferOutResp>(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                    return result;
                }
            }
            // Normal exit; recall and failure return from inside the lock.
            return result;
        }
    }
}
