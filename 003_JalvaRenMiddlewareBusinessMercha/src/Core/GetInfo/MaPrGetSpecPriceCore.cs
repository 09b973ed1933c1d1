/*
 * Gets the special prices of one branch for a tenant through the special-price data layer and
 * returns that layer's envelope as it comes. One instance, created on the first read of Instance,
 * is shared by all callers. If the call throws, a default envelope with an empty list is passed by
 * ref to DBHelper's ResultException, and that envelope is what the caller receives.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SpecPrice;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 特价信息获取 
    /// </summary>
    public class MaPrGetSpecPriceCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Null until the first read of Instance; after that it holds the shared object.
        /// </summary>
        private static MaPrGetSpecPriceCore instanse;
        #region 构造函数
        /// <summary>
        /// 单实例构造
        /// </summary>
        public static MaPrGetSpecPriceCore Instance
        {
            get
            {
                if (instanse == null)
                { instanse = new MaPrGetSpecPriceCore(); }
                return instanse;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 特价信息获取 
        /// </summary>
        /// <param name="req">请求参数</param>
        /// <returns></returns>
        public ReturnModel<List<MaPrGetSpecPriceResp>> GetList(MaPrGetSpecPriceReq req)
        {
            // This envelope is returned only on failure; a successful call replaces it with the
            // one built by the data layer.
            ReturnModel<List<MaPrGetSpecPriceResp>> result = new ReturnModel<List<MaPrGetSpecPriceResp>>()
            {
                Data = new List<MaPrGetSpecPriceResp>()
            };
            try
            {
                // Special prices are fetched per branch (BranchNo) within the tenant picked by
                // MELROVANCustId. The data layer's envelope is returned as is.
                return result = AbsSpecPriceDI.Create(req.MELROVANCustId).GetSpecPrice(req.BranchNo);
            }
            catch (Exception ex)
            {
                // Passes the runtime type name and the method name GetList along with the
                // exception. The envelope goes by ref, so ResultException can alter it in place.
                DBHelper.Instance.ResultException(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name.ToString());
                return result;
            }
        }
        #endregion
    }
}
