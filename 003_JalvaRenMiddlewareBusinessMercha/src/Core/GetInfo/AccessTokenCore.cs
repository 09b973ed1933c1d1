/*
 * Forwards an access-token request to AccessTokenDI through one shared AccessTokenCore and returns
 * the data layer's ReturnModel as is. An exception does not reach the caller:
 * DBHelper.ResultException writes it into the result instead.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using Newtonsoft.Json;
using System;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.AccessTokenDI;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取AccessToken
    /// </summary>
    public class AccessTokenCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance. It is created on the first read and reused after that.
        /// </summary>
        static AccessTokenCore instanse;

        public static AccessTokenCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new AccessTokenCore();
                }
                return instanse;
            }
        }
        /// <summary>
        /// 获取AccessToken
        /// </summary>
        public ReturnModel<object> GetAccessToken(AccessTokenReq req)
        {
            // Placeholder with empty Data. The caller only sees it on the catch path, where
            // ResultException fills it in by reference.
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new object()
            };
            try
            {
                // On success the data layer's ReturnModel replaces the placeholder, so both status
                // and Data come from GetBossData.
                result = AccessTokenDI.Instance.GetBossData<AccessTokenReq, object>(req);
                return result;
            }
            catch (Exception e)
            {
                DBHelper.Instance.ResultException<object>(ref result, "", e, GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
