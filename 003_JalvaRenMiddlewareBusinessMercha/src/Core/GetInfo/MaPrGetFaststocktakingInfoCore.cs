/*
 * Loads the detail rows of a single stock-take sheet through the stock data layer of the caller's
 * customer account. A lazily created shared instance is the entry point. GetList either returns
 * the data layer's model unchanged or, if anything throws, an error model built from the
 * empty-list default.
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
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;


namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
   public class MaPrGetFaststocktakingInfoCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetFaststocktakingInfoCore instanse;
        public static MaPrGetFaststocktakingInfoCore Instance
        {
            // Built on first read and cached in the static field, so every later caller shares one
            // object.
            get { if (instanse == null) instanse = new MaPrGetFaststocktakingInfoCore(); return instanse; }
        }
        #endregion
       /// <summary>
       /// Fetches the detail rows of one stock-take sheet, chosen by req.SheetNo, for the customer
       /// account in req.MELROVANCustId.
       /// </summary>
       public ReturnModel<List<MaPrGetFaststocktakingInfoResp>> GetList(MaPrGetFaststocktakingInfoReq req)
       {
           ReturnModel<List<MaPrGetFaststocktakingInfoResp>> restResult = new ReturnModel<List<MaPrGetFaststocktakingInfoResp>>()
           {
               Data = new List<MaPrGetFaststocktakingInfoResp>()
           };
           try
           {
               // On success the data-layer model replaces the default, so callers only see the
               // empty list set above after an exception.
               restResult = AbsStockDI.Create(req.MELROVANCustId).GetFaststocktakingInfo(req.SheetNo);
               return restResult;
           }
           catch (Exception ex)
           {
               DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
               return restResult;
           }
       }
    }
}
