/*
 * Uploads a retail sales ticket by replacing any stored copy. Under a lock keyed by the sheet
 * number it first checks for a recall status. It then deletes the existing master and detail rows,
 * inserts the new ones, and finally records the upload through InsertTicketOrder, whose result is
 * returned. The order matters: the master delete runs before its insert, all detail deletes run
 * before any detail insert, and the upload mark comes last. Exceptions become an error result
 * through the inherited ResultException.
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
    /// 零售单上传
    /// </summary>
    public class MaPrInsertTicketOrderCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Single shared instance, created the first time Instance is read.
        /// </summary>
        private static MaPrInsertTicketOrderCore instanse;

        public static MaPrInsertTicketOrderCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrInsertTicketOrderCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 零售单上传
        /// </summary>
        public ReturnModel<MaPrInsertTicketOrderResp> Upload(MaPrInsertTicketOrderReq req)
        {
            ReturnModel<MaPrInsertTicketOrderResp> result = new ReturnModel<MaPrInsertTicketOrderResp>()
            {
                Data = new MaPrInsertTicketOrderResp()
            };
            // Keeps two uploads of the same sheet number from interleaving their delete and insert
            // steps. req.Master must not be null, because this line runs outside the try.
            lock (LockHelper.GetLock(req.Master.SheetNo))
            {
                try
                {
                    var Up = AbsUpFlagStatusDI.Create(req.MELROVANCustId);
                    // A non-null CheckReCall answer ends the upload before anything is deleted.
                    // Its StatusNo must be the name or number of a ReturnEnum member, or
                    // Enum.Parse throws into the catch. Its Data is returned as the SheetNo.
                    var ReCall = Up.CheckReCall(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    if (ReCall != null)
                    {
                        return result.CommonResult1((ReturnEnum)Enum.Parse(typeof(ReturnEnum), ReCall.StatusNo)).CommonResult2(new MaPrInsertTicketOrderResp() { SheetNo = ReCall.Data }).CommonResult3(ReCall.Message).CommonResult4(nameof(MaPrInsertStocktakingCore), "Upload").CommonResult5(ReCall.Message).CommonResult6(0);
                    }
                    //账单主表Delete
                    AbsTicketDI.Create(req.MELROVANCustId).Delete1(req.Master.SheetNo, "ma_t_sales_ticket_master");
                    //账单主表Insert
                    var sStocktake = AbsTicketDI.Create(req.MELROVANCustId);
                    sStocktake.InsertSalesTicketMaster(req.Master);

                    //账单明细表
                    if (req.Detail != null && req.Detail.Count > 0)
                    {
                        //账单明细表Delete
                        foreach (var item in req.Detail)
                        {
                            // Details that share a SheetNo cause repeated deletes, but all of them
                            // run before the first insert, so no newly inserted detail row is
                            // removed.
                            AbsTicketDI.Create(req.MELROVANCustId).Delete1(item.SheetNo, "ma_t_sales_ticket_detail");
                        }
                        foreach (var item in req.Detail)
                        {
                            AbsTicketDI.Create(req.MELROVANCustId).InsertSalesTicketDetail(item);
                        }
                    }

                    //上传标识
                    result = AbsTicketDI.Create(req.MELROVANCustId).InsertTicketOrder(req.Master.SheetNo);

                }
                catch (Exception e)
                {
                    ResultException<MaPrInsertTicketOrderResp>(ref result, e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                    return result;
                }
            }
            // Reached after the upload mark; result then holds the data layer's answer from
            // InsertTicketOrder.
            return result;
        }
    }
}
