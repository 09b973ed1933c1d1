/*
 * Wraps one item data-layer call behind a lazily created shared instance and turns any exception
 * into an error model instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// Returns extended info for the single item in req.ItemNo, for the customer account in
    /// req.MELROVANCustId.
    /// </summary>
    public class MaPrGetItemInfoExtCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemInfoExtCore instanse;
        public static MaPrGetItemInfoExtCore Instance
        {
            // First access creates the object and stores it, and later accesses return the stored
            // one.
            get { if (instanse == null) instanse = new MaPrGetItemInfoExtCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetItemInfoExtResp>> GetList(MaPrGetItemInfoExtReq req) 
        {
            ReturnModel<List<MaPrGetItemInfoExtResp>> restResult = new ReturnModel<List<MaPrGetItemInfoExtResp>>()
            {
                Data = new List<MaPrGetItemInfoExtResp>()
            };
            try
            {
                // Only req.ItemNo is passed on, and the result is a list model even though one
                // item is asked for. On success the data layer's model is returned without change.
                return AbsItemDI.Create(req.MELROVANCustId).GetItemInfoExt(req.ItemNo);
                
            }
            catch (Exception ex)
            {
                // Gets the empty-list default by ref, with the class and method names, so the
                // failure can be written into it.
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }
}
