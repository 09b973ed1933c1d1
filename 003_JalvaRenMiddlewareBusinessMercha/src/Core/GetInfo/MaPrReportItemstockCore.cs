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
    /// <summary>
    /// Runs the stock report through the report data layer with eleven filters taken from the
    /// request. It returns the typed list model that layer builds, and exceptions become the
    /// returned model.
    /// </summary>
    public class MaPrReportItemstockCore : AccessTokenBaseBLL
    {
        static MaPrReportItemstockCore instanse;
        /// <summary>
        /// Created on first read, then reused.
        /// </summary>
        public static MaPrReportItemstockCore Instance { get { if (instanse == null) instanse = new MaPrReportItemstockCore(); return MaPrReportItemstockCore.instanse; } }
        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<List<MaPrReportItemstockResp>> GetList(MaPrReportItemstockReq req)
        {
            // The preset empty list is only seen on the error path.
            ReturnModel<List<MaPrReportItemstockResp>> r = new ReturnModel<List<MaPrReportItemstockResp>>() { Data = new List<MaPrReportItemstockResp>() };
            try
            {
                // The eleven arguments go positionally as ItemId, BranchId, ItemClsId, SupNo,
                // ItemIdTemp, PageSize, Barcode, ItemBrand, Status, Computer, StockQty. Adding or
                // reordering a filter must match the data layer signature exactly, since several
                // of them may share a type and a mistake would still compile.
                return r = AbsReportDI.Create(req.MELROVANCustId).ReportItemstock(req.ItemId, req.BranchId, req.ItemClsId, req.SupNo, req.ItemIdTemp, req.PageSize, req.Barcode, req.ItemBrand, req.Status, req.Computer, req.StockQty);
            }
            catch (Exception ex)
            {
                // Errors reach the caller as r, changed by ResultException, not as exceptions.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
