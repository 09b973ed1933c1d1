/*
 * Reads per-branch stock for an item by ItemId, OperId and Barcode through the report data layer.
 * It returns that layer's typed list model, or the caught error as a model.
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
    public class MaPrReportItemstockBranchCore : AccessTokenBaseBLL
    {
        static MaPrReportItemstockBranchCore instanse;
        /// <summary>
        /// Lazily created and shared across calls.
        /// </summary>
        public static MaPrReportItemstockBranchCore Instance { get { if (instanse == null) instanse = new MaPrReportItemstockBranchCore(); return MaPrReportItemstockBranchCore.instanse; } }
        /// <summary>
        /// Unlike the other report lookups, this one takes Barcode in place of BranchId, since the
        /// rows are broken out by branch.
        /// </summary>
        public ReturnModel<List<MaPrReportItemstockBranchResp>> GetList(MaPrReportItemstockBranchReq req)
        {
            ReturnModel<List<MaPrReportItemstockBranchResp>> r = new ReturnModel<List<MaPrReportItemstockBranchResp>>() { Data = new List<MaPrReportItemstockBranchResp>() };
            try
            {
                // Arguments go positionally as ItemId, OperId, Barcode. r is replaced by the data
                // layer's model and returned directly.
                return r = AbsReportDI.Create(req.MELROVANCustId).ReportItemstockBranch(req.ItemId, req.OperId, req.Barcode);
            }
            catch (Exception ex)
            {
                // On failure, r keeps its empty list and ResultException changes it by ref.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
