/*
 * Lists a tenant's stocktaking sheets by passing the whole request to the stock data layer and
 * returning its envelope unchanged. One instance, created on the first read of Instance, is shared
 * by all callers. If the call throws, a default envelope with an empty list goes by ref to
 * DBHelper's ResultException and is returned.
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
    /// 盘点单列表 
    /// </summary>
    public class MaPrGetStocktakingListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until Instance is first read; then it keeps the shared object.
        /// </summary>
        private static MaPrGetStocktakingListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetStocktakingListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetStocktakingListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 盘点单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetStocktakingListResp>> GetList(MaPrGetStocktakingListReq req)
        {
            // The caller gets this default only when an exception occurs; otherwise the assignment
            // in the try replaces it.
            ReturnModel<List<MaPrGetStocktakingListResp>> result = new ReturnModel<List<MaPrGetStocktakingListResp>>()
            {
                Data = new List<MaPrGetStocktakingListResp>()
            };
            try
            {
                // MELROVANCustId is read here only to choose the tenant. The whole request object
                // is passed on, so GetStocktakingList decides which of its fields filter the list.
                return result = AbsStockDI.Create(req.MELROVANCustId).GetStocktakingList(req);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
