/*
 * Looks up item information by ItemId, BranchId and Barcode through the report data layer. The
 * first result table is returned as JSON-shaped rows in a success reply, and exceptions become the
 * returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.ReportDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrReportIteminfoCore : AccessTokenBaseBLL
    {
        static MaPrReportIteminfoCore instanse;
        /// <summary>
        /// Built once on first read of Instance.
        /// </summary>
        public static MaPrReportIteminfoCore Instance { get { if (instanse == null) instanse = new MaPrReportIteminfoCore(); return MaPrReportIteminfoCore.instanse; } }
        /// <summary>
        /// 商品信息按ITEM_ID 单号查询
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrReportIteminfoReq req)
        {
            // The empty-list preset is what the catch path returns if nothing replaces Data.
            ReturnModel<object> r = new ReturnModel<object>() { Data = new List<object>() };
            try
            {
                // Arguments go positionally as ItemId, BranchId, Barcode. Only Tables[0] is
                // converted by the Newtonsoft round trip, and a missing table throws into the
                // catch.
                object dt = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsReportDI.Create(req.MELROVANCustId).ReportIteminfo(req.ItemId, req.BranchId, req.Barcode).Data.Tables[0]));
                // Unlike the sales and transfer lists, this reply passes the class and method
                // names to SuccessResult4 rather than empty strings.
                return r.SuccessResult1().SuccessResult2(dt).SuccessResult3("成功").SuccessResult4(this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name).SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // r comes back changed by ResultException instead of an exception reaching the
                // caller.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
