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
    /// 销售退货单列表 
    /// </summary>
    public class MaPrGetSalesReturnListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the single shared instance that Instance hands out; it is created on first use.
        /// </summary>
        private static MaPrGetSalesReturnListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSalesReturnListCore Instance
        {
            get
            {
                // Built lazily on the first read, so every later caller gets the same object.
                if (instanse == null)
                { instanse = new MaPrGetSalesReturnListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 销售退货单列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSalesReturnListResp>> GetList(MaPrGetSalesReturnListReq req)
        {
            // Data starts as an empty list, so the error path below returns a list rather than
            // null.
            ReturnModel<List<MaPrGetSalesReturnListResp>> result = new ReturnModel<List<MaPrGetSalesReturnListResp>>()
            {
                Data = new List<MaPrGetSalesReturnListResp>()
            };
            try
            {
                // The filters are the date range, operator and customer number, in the order the
                // data layer expects. The tenant comes from MELROVANCustId, and the returned envelope
                // is passed on unchanged.
                return result = AbsSalesDI.Create(req.MELROVANCustId).GetSalesReturnList(req.BeginDate, req.EndDate,req.OperId,req.CustNo);
            }
            catch (Exception ex)
            {
                // ResultException writes the failure into the envelope through ref and logs it
                // under this class and method name.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
