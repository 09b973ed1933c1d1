/*
 * Uploads a transfer-in sheet by replacing whatever is stored under its sheet number. A lock per
 * sheet number covers the whole run: a recall check that can end the upload early, deleting and
 * reinserting the master, deleting all listed details before reinserting them, and finally
 * InsertTransferIn, whose result is returned. Exceptions are turned into an error result by the
 * inherited ResultException.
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
    /// 调拨入库单上传
    /// </summary>
    public class MaPrInsertTransferInCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Shared instance behind Instance, created on first access.
        /// </summary>
        private static MaPrInsertTransferInCore instanse;

        public static MaPrInsertTransferInCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertTransferInCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 调拨入库单上传
        /// </summary>
        public ReturnModel<MaPrInsertTransferInResp> Upload(MaPrInsertTransferInReq req)
        {
            ReturnModel<MaPrInsertTransferInResp> result = new ReturnModel<MaPrInsertTransferInResp>()
            {
                Data = new MaPrInsertTransferInResp()
            };
            // Two uploads of the same sheet cannot run their delete and insert steps at once.
            // req.Master is read outside the try, so it must be set.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    var Up = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                    // A recall found for the transfer-in master table ends the call without
                    // changes. StatusNo must parse as a ReturnEnum name or number, otherwise the
                    // catch handles the error.
                    var ReCall = Up.CheckReCall(req.Master.SheetNo, "ma_t_transfer_in_master");
                    if (ReCall != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), ReCall.StatusNo)).CommonResult2(new MaPrInsertTransferInResp() { SheetNo = ReCall.Data }).CommonResult3(ReCall.Message).CommonResult4(nameof(MaPrInsertStocktakingCore), "Upload").CommonResult5(ReCall.Message).CommonResult6(0);
                    }
                    //账单主表Delete
                    AbsTransferDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_transfer_in_master");
                    //账单主表Insert
                    var sStocktake = AbsTransferDI.Create(req.MELROVANCustId);
                    // Insert follows the delete above, so the stored master ends up being the
                    // uploaded one even when the sheet was sent before.
                    sStocktake.InsertTransferInMaster(req.Master);

                    //账单明细表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        //账单明细表Delete
                        foreach (var item in req.Detail)
                        {
                            // Every detail SheetNo is cleared before any insert, so repeated
                            // SheetNo values among the details do not delete rows just inserted.
                            AbsTransferDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_transfer_in_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTransferDI.Create(req.MELROVANCustId).InsertTransferInDetail(item);
                        }
                    }

                    //上传标识
                    result = AbsTransferDI.Create(req.MELROVANCustId).InsertTransferIn(req.Master.SheetNo);

                }
                catch (Exception e)
                {
                    ResultException<MaPrInsertTransferInResp>(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                    return result;
                }
            }
            // Normal exit after the upload mark.
            return result;
        }
    }
}
