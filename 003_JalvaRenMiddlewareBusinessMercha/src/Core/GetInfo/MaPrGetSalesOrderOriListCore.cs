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
    /// 销售订单原单列表 
    /// </summary>
    public class MaPrGetSalesOrderOriListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the single shared instance that Instance hands out; it is created on first use.
        /// </summary>
        private static MaPrGetSalesOrderOriListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSalesOrderOriListCore Instance
        {
            get
            {
                // Built lazily on the first read, so every later caller gets the same object.
                if (instanse == null)
                { instanse = new MaPrGetSalesOrderOriListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 销售订单原单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesOrderOriListResp>> GetList(MaPrGetSalesOrderOriListReq req)
        {
            // Data starts as an empty list, so the error path below returns a list rather than
            // null.
            ReturnModel<List<MaPrGetSalesOrderOriListResp>> result = new ReturnModel<List<MaPrGetSalesOrderOriListResp>>()
            {
                Data = new List<MaPrGetSalesOrderOriListResp>()
            };
            try
            {
                // MELROVANCustId selects the tenant's data source. The envelope built by the data
                // layer replaces this one as it is, so its flags and message reach the caller
                // unchanged.
                return result = AbsSalesDI.Create(req.MELROVANCustId).GetSalesOrderOriList(req.BeginDate, req.EndDate, req.OperId, req.CustNo);
            }
            catch (Exception ex)
            {
                // The envelope is passed by ref so ResultException can set the failure state; the
                // class and method names tag the recorded error.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
