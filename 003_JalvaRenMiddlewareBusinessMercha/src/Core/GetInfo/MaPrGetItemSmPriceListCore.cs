/*
 * Returns the item price list for the branch in req.BranchNo from the item data layer of the
 * request's customer account, limited by the request's RowVersion. Callers go through a lazily
 * created shared instance and get an error model if anything throws.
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
    public class MaPrGetItemSmPriceListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetItemSmPriceListCore instanse;
        public static MaPrGetItemSmPriceListCore Instance
        {
            // Built on first read, then reused.
            get { if (instanse == null) instanse = new MaPrGetItemSmPriceListCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetItemSmPriceListResp>> GetList(MaPrGetItemSmPriceListReq req) 
        {
            ReturnModel<List<MaPrGetItemSmPriceListResp>> restResult = new ReturnModel<List<MaPrGetItemSmPriceListResp>>()
            {
                Data = new List<MaPrGetItemSmPriceListResp>()
            };
            try
            {
                // The argument order is branch number, then RowVersion. The data layer's model is
                // returned unchanged, so the empty-list default is only seen after an exception.
                return AbsItemDI.Create(req.MELROVANCustId).GetItemSMPriceList(req.BranchNo,req.RowVersion);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }

}
