/*
 * Passes a tenant's sales query for a date range, operator and customer number to the sales data
 * layer and hands its envelope back to the caller. One instance, created on the first read of
 * Instance, is shared by all callers. When the call throws, a default envelope holding an empty
 * list goes through DBHelper's ResultException and is returned instead.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SalesDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 销售原单列表 
    /// </summary>
    public class MaPrGetSalesOriListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Stays null until Instance is first read, then holds the shared object.
        /// </summary>
        private static MaPrGetSalesOriListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSalesOriListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetSalesOriListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 销售原单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOriListResp>> GetList(MaPrGetSalesOriListReq req)
        {
            // The caller only sees this default envelope when the data call throws; on success the
            // variable is overwritten with the data layer's envelope.
            ReturnModel<List<MaPrGetSalesOriListResp>> result = new ReturnModel<List<MaPrGetSalesOriListResp>>()
            {
                Data = new List<MaPrGetSalesOriListResp>()
            };
            try
            {
                // The tenant is chosen by MELROVANCustId. The data layer's envelope is returned as is,
                // replacing this one, together with its own status and message.
                return result = AbsSalesDI.Create(req.MELROVANCustId).GetSalesOriList(req.BeginDate, req.EndDate, req.OperId, req.CustNo);
            }
            catch (Exception ex)
            {
                // The runtime type's full name and the current method's name (GetList) tell
                // ResultException where the failure happened. Because the envelope is passed by
                // ref, the method may change it or swap it for another before it is returned.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
