/*
 * Fetches a sheet list for one tenant through the SheetDI data layer and returns that layer's
 * ReturnModel unchanged, or an error-filled model when the call throws. req.MELROVANCustId picks
 * the tenant's data access object before the operator and date range are passed on.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SheetDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Common.Component;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// Plain key/string pair with no behavior of its own.
    /// </summary>
    public class MsgDTO
    {
        public string Key { get; set; }
        public string Str { get; set; }
    }

    /// <summary>
    /// Lists sheets for an operator between AsFrom and AsTo for the tenant in req.MELROVANCustId.
    /// </summary>
    public class MaPrDsSheetListCore : AccessTokenBaseBLL
    {
        #region 单例模式
        /// <summary>
        /// Backing field for Instance, created on the first read of Instance and reused on every
        /// later read.
        /// </summary>
        private static MaPrDsSheetListCore instanse;
        public static MaPrDsSheetListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrDsSheetListCore();
                }
                return instanse;
            }
        }
        #endregion

        public ReturnModel<List<MaPrDsSheetListResp>> GetList(MaPrDsSheetListReq req)
        {
            // Used only on the error path: a successful call returns the data layer's own model,
            // so this empty-list model reaches the caller only after the catch has filled it.
            var ret = new ReturnModel<List<MaPrDsSheetListResp>> { Data = new List<MaPrDsSheetListResp>() };
            try
            {
                return AbsSheetDI.Create(req.MELROVANCustId).DsSheetList(req.AsOperNo,  req.AsFrom, req.AsTo);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref ret, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }
    }
}
