/*
 * Lists a tenant's suppliers through the supplier data layer, filtered only by a row version, and
 * returns that layer's envelope unchanged. A single instance, created on the first read of
 * Instance, is shared by all callers. On any exception, the prebuilt envelope with its empty list
 * is passed by ref to DBHelper's ResultException and then returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 供应商列表 
    /// </summary>
    public class MaPrGetSupplierListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Stays null until the first read of Instance, then holds the shared object.
        /// </summary>
        private static MaPrGetSupplierListCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSupplierListCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetSupplierListCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 供应商列表 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSupplierListResp>> GetList(MaPrGetSupplierListReq req)
        {
            // Data starts as an empty list rather than null, so the envelope returned after a
            // failure still carries a list.
            ReturnModel<List<MaPrGetSupplierListResp>> result = new ReturnModel<List<MaPrGetSupplierListResp>>()
            {
                Data = new List<MaPrGetSupplierListResp>()
            };
            try
            {
                // Only RowVersion is passed as a filter, inside the tenant chosen by MELROVANCustId.
                // The data layer's envelope replaces this one unchanged.
                return result = AbsSupInfoDI.Create(req.MELROVANCustId).GetSupplierList(req.RowVersion);
            }
            catch (Exception ex)
            {
                // The runtime type's full name and the method name GetList go with the exception
                // so the failure can be traced to this class.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
