/*
 * Reads item specifications by ItemId, OperId and BranchId through the report data layer chosen by
 * MELROVANCustId. It returns that layer's typed list model unchanged, or the caught error as a
 * model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.ReportDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrReportItemspecCore : AccessTokenBaseBLL
    {
        static MaPrReportItemspecCore instanse;
        /// <summary>
        /// One shared instance, made the first time Instance is read.
        /// </summary>
        public static MaPrReportItemspecCore Instance { get { if (instanse == null) instanse = new MaPrReportItemspecCore(); return MaPrReportItemspecCore.instanse; } }
        /// <summary>
        /// 商品规格查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrReportItemspecResp>> GetList(MaPrReportItemspecReq req)
        {
            // Only the catch path uses this empty-list preset, because the data call replaces r.
            ReturnModel<List<MaPrReportItemspecResp>> r = new ReturnModel<List<MaPrReportItemspecResp>>() { Data = new List<MaPrReportItemspecResp>() };
            try
            {
                // Arguments go positionally as ItemId, OperId, BranchId. The data layer's model,
                // including its status, is returned as it is.
                return r = AbsReportDI.Create(req.MELROVANCustId).ReportItemspec(req.ItemId, req.OperId, req.BranchId);
            }
            catch (Exception ex)
            {
                // The exception and the class and method names go to ResultException, which can
                // change r through the ref.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
