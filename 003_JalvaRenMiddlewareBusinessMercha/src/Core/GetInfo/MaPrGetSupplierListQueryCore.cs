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
    /// 供应商列表查询 
    /// </summary>
    public class MaPrGetSupplierListQueryCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Holds the single shared instance that Instance hands out; it is created on first use.
        /// </summary>
        private static MaPrGetSupplierListQueryCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSupplierListQueryCore Instance
        {
            get
            {
                // Built lazily on the first read, so every later caller gets the same object.
                if (instanse == null)
                { instanse = new MaPrGetSupplierListQueryCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 供应商列表查询 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSupplierListQueryResp>> GetList(MaPrGetSupplierListQueryReq req)
        {
            // Data starts as an empty list, so a failure still returns a list rather than null.
            ReturnModel<List<MaPrGetSupplierListQueryResp>> result = new ReturnModel<List<MaPrGetSupplierListQueryResp>>()
            {
                Data = new List<MaPrGetSupplierListQueryResp>()
            };
            try
            {
                // The arguments go in the order operator, query type, sheet type, which the data
                // layer relies on. The tenant comes from MELROVANCustId, and the returned envelope is
                // passed on unchanged.
                return result = AbsSupInfoDI.Create(req.MELROVANCustId).GetSupplierListQuery(req.OperId,req.QueryType,req.SheetType);
            }
            catch (Exception ex)
            {
                // The envelope is passed by ref so ResultException can record the failure; the
                // class and method names mark where it happened.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
