/*
 * Replaces a stored retail return sheet with the uploaded one, one sheet number at a time. Inside
 * the lock, a recall answer from CheckReCall returns at once. Otherwise the return master is
 * deleted and reinserted, every listed detail is deleted before any is reinserted, and
 * InsertTicketReturn marks the upload and supplies the returned result. Any exception is written
 * into the result by the inherited ResultException.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.TicketDI;
using JalvaRen.Middleware.Data.MerchantAssistant.UpFlagDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.insert
{
    /// <summary>
    /// 零售退货单上传
    /// </summary>
    public class MaPrInsertTicketReturnCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Lazily created shared instance used through Instance.
        /// </summary>
        private static MaPrInsertTicketReturnCore instanse;

        public static MaPrInsertTicketReturnCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertTicketReturnCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 零售退货单上传
        /// </summary>
        public ReturnModel<MaPrInsertTicketReturnResp> Upload(MaPrInsertTicketReturnReq req)
        {
            ReturnModel<MaPrInsertTicketReturnResp> result = new ReturnModel<MaPrInsertTicketReturnResp>()
            {
                Data = new MaPrInsertTicketReturnResp()
            };
            // Requests with the same Master.SheetNo run one after another here. A null Master
            // throws before the try and is not turned into a result.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    var Up = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                    // CheckReCall is checked against the return master table. When it returns an
                    // object, its StatusNo is parsed as a ReturnEnum name or number and its Data
                    // becomes the response SheetNo. No rows are touched in that case.
                    var ReCall = Up.CheckReCall(req.Master.SheetNo, "ma_t_sales_return_master");
                    if (ReCall != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), ReCall.StatusNo)).CommonResult2(new MaPrInsertTicketReturnResp() { SheetNo = ReCall.Data }).CommonResult3(ReCall.Message).CommonResult4(nameof(MaPrInsertTicketReturnCore), "Upload").CommonResult5(ReCall.Message).CommonResult6(0);
                    }
                    //账单主表Delete
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_return_master");
                    //账单主表Insert
                    var sStocktake = AbsTicketDI.Create(req.MELROVANCustId);
                    // The master is inserted only after its old row is deleted, so a repeated
                    // upload of one sheet replaces the stored master.
                    sStocktake.InsertSalesReturnMaster(req.Master);
                    //账单明细表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        //账单明细表Delete
                        foreach (var item in req.Detail)
                        {
                            // All detail deletes finish before the first insert. A list whose
                            // items repeat one SheetNo therefore cannot wipe rows inserted for the
                            // earlier items.
                            AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_return_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).InsertSalesReturnDetail(item);
                        }
                    }

                    //上传标识
                    result = AbsTicketDI.Create(req.MELROVANCustId).InsertTicketReturn(req.Master.SheetNo);

                }
                catch (Exception e)
                {
                    ResultException<MaPrInsertTicketReturnResp>(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                    return result;
                }
            }
            // Only reached after a normal upload; recall and failure return earlier.
            return result;
        }
    }
}
