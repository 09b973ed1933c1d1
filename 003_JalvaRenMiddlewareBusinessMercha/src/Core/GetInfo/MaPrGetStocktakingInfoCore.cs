/*
 * Looks up one stocktaking sheet by sheet number for a tenant through the stock data layer and
 * returns that layer's envelope unchanged. A single instance, created on the first read of
 * Instance, serves all callers. When the lookup throws, the prebuilt envelope with an empty list
 * is handed by ref to DBHelper's ResultException and returned after that call.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 盘点单详情 
    /// </summary>
    public class MaPrGetStocktakingInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the shared object once Instance has been read; it is null before that.
        /// </summary>
        private static MaPrGetStocktakingInfoCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetStocktakingInfoCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetStocktakingInfoCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 盘点单详情 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetStocktakingInfoResp>> GetList(MaPrGetStocktakingInfoReq req)
        {
            // Data starts as an empty list, not null, so an envelope returned after a failure
            // still carries a list.
            ReturnModel<List<MaPrGetStocktakingInfoResp>> result = new ReturnModel<List<MaPrGetStocktakingInfoResp>>()
            {
                Data = new List<MaPrGetStocktakingInfoResp>()
            };
            try
            {
                // The stocktaking sheet is looked up by SheetNo inside the tenant picked by
                // MELROVANCustId. The envelope from the data layer is returned unchanged.
                return result = AbsStockDI.Create(req.MELROVANCustId).GetStocktakingInfo(req.SheetNo);
            }
            catch (Exception ex)
            {
                // The full runtime type name and the method name GetList mark where the exception
                // was raised.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
