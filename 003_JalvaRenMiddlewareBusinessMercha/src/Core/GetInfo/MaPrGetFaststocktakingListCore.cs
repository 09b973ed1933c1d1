/*
 * Fetches the list of stock-take sheets through the stock data layer of the request's customer
 * account. It uses a lazily created shared instance as the entry point and turns exceptions into a
 * returned error model.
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
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetFaststocktakingListCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetFaststocktakingListCore instanse;
        public static MaPrGetFaststocktakingListCore Instance
        {
            // Created on first access and kept in the static field for reuse.
            get { if (instanse == null) instanse = new MaPrGetFaststocktakingListCore(); return instanse; }
        }
        #endregion
        public ReturnModel<List<MaPrGetFaststocktakingListResp>> GetList(MaPrGetFaststocktakingListReq req) 
        {
            ReturnModel<List<MaPrGetFaststocktakingListResp>> restResult = new ReturnModel<List<MaPrGetFaststocktakingListResp>>()
            {
                Data = new List<MaPrGetFaststocktakingListResp>()
            };
            try
            {
                // The whole request object goes to the data layer rather than single fields, so
                // any filter or paging value it carries is read there.
                restResult = AbsStockDI.Create(req.MELROVANCustId).GetFaststocktakingList(req);

                return restResult;
            }
            catch (Exception ex)
            {
                // The model passed by ref is still the empty-list default here, because the
                // assignment above never completed.
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }

}
