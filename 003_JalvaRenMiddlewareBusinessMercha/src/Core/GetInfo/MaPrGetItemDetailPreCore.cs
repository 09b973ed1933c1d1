/*
 * Replaces one sales sheet held in the ma_t_saless_master and ma_t_saless_detail tables, then
 * reads it back. GetList first deletes the master row by its SheetNo and inserts req.Master. It
 * then deletes detail rows for every SheetNo in req.Detail and inserts the details one by one.
 * Last it returns whatever GetItemDetailPre yields for the same request. Each step gets its data
 * access object from AbsItemDI.Create with the same MELROVANCustId. Any failure along the way ends
 * in the outer catch, which returns the model instead of throwing.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetItemDetailPreCore : AccessTokenBaseBLL
    {
        static MaPrGetItemDetailPreCore instanse;
        /// <summary>
        /// The instance is created on the first read of Instance and reused for every later call,
        /// since nothing else assigns instanse.
        /// </summary>
        public static MaPrGetItemDetailPreCore Instance { get { if (instanse == null) instanse = new MaPrGetItemDetailPreCore(); return MaPrGetItemDetailPreCore.instanse; } }
        /// <summary>
        /// 根据SheetNo从[ma_t_saless_detail]&[ma_t_saless_master]表中读取数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetItemDetailPreResp>> GetList(MaPrGetItemDetailPreReq req)
        {
            // r starts with an empty list, so a failure before the read step still hands
            // ResultException a model whose Data is not null.
            ReturnModel<List<MaPrGetItemDetailPreResp>> r = new ReturnModel<List<MaPrGetItemDetailPreResp>>() { Data = new List<MaPrGetItemDetailPreResp>() };
            try
            {
                // The old master row goes before the insert, so the same SheetNo can be sent again
                // without leaving two master rows. A null req.Master throws here and skips every
                // later step.
                AbsItemDI.Create(req.MELROVANCustId).Delete(req.Master.SheetNo, "ma_t_saless_master");
                AbsItemDI.Create(req.MELROVANCustId).InsertMaTSalessMaster(req.Master);
                // A null or empty Detail skips all detail writes, but the master is still replaced
                // and the read still runs.
                if (req.Detail != null && req.Detail.Count > 0)
                {
                    // Every delete finishes before the first insert. If they were mixed, two
                    // details sharing one SheetNo would lose the first inserted row to the second
                    // delete.
                    foreach (var item in req.Detail)
                    {
                        AbsItemDI.Create(req.MELROVANCustId).Delete(item.SheetNo, "ma_t_saless_detail");
                    }
                    foreach (var item in req.Detail)
                    {
                        try
                        {
                            AbsItemDI.Create(req.MELROVANCustId).InsertMaTSalessDetail(item);
                        }
                        catch (Exception ex)
                        {
                            JalvaRen.Middleware.Common.Component.SupportComponet.Imp.LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, "MaPrGetItemDetailPreResp", "MaPrGetItemDetailPreResp" + ex.StackTrace + ex.Message);
                            // The rethrow hands the failure to the outer catch. Later details are
                            // not inserted and the read is skipped, while rows written before the
                            // failure stay in place.
                            throw ex;
                        }
                    }
                }
                // r is replaced by the data layer's own model, so the status and rows come from
                // GetItemDetailPre.
                r = AbsItemDI.Create(req.MELROVANCustId).GetItemDetailPre(req);
                return r;
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
