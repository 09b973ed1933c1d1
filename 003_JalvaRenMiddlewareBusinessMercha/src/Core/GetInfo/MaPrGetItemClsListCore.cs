/*
 * Returns the item class list from the item data layer of the request's customer account. The
 * class declared here is MaPrGetItemclsListCore, and callers reach GetList through its lazily
 * created shared instance; exceptions become a returned error model.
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
    public class MaPrGetItemclsListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemclsListCore instanse;
        public static MaPrGetItemclsListCore Instance
        {
            // Created once on first read and reused afterwards.
            get { if (instanse == null) instanse = new MaPrGetItemclsListCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetItemclsListResp>> GetList(MaPrGetItemclsListReq req) 
        {
            ReturnModel<List<MaPrGetItemclsListResp>> restResult = new ReturnModel<List<MaPrGetItemclsListResp>>()
            {
                Data = new List<MaPrGetItemclsListResp>()
            };
            try
            {
                // Both req.RowVersion and req.OperId are forwarded to GetItemClsList, in that
                // order. Its model is returned as is, so the empty-list default only surfaces
                // through the catch.
                return AbsItemDI.Create(req.MELROVANCustId).GetItemClsList(req.RowVersion,req.OperId);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }

}
