/*
 * Returns a tenant's customer list as untyped JSON through a single shared instance that is
 * created lazily. GetList asks the tenant's customer data-access object for rows for a RowVersion
 * and takes the first table of the returned data. It round-trips that table through
 * Newtonsoft.Json and wraps the parsed rows in a success result. Exceptions go to
 * DBHelper.Instance.ResultException with the prepared result.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取客户信息
    /// </summary>
    public class MaPrGetCustomerListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetCustomerListCore instanse = null;
        /// <summary>
        /// 获取MaPrGetCustomerListCore实例
        /// </summary>
        public static MaPrGetCustomerListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetCustomerListCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<object> GetList(MaPrGetCustomerListReq req)
        {
            // Data is an empty list until success replaces it, so the error path starts from an
            // empty list.
            ReturnModel<object> result = new ReturnModel<object>()
            {
                Data = new System.Collections.Generic.List<object>()
            };

            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                ICustomerDI iDI = AbsCustomerDI.Create(req.MELROVANCustId);
                // The status of this data-layer result is not read; only its data is used.
                var data= iDI.GetCustomerList(req.RowVersion);
                // Only the first table is read. A null Data or a missing table throws here and
                // ends in the catch block.
                var json= JsonConvert.SerializeObject(data.Data.Tables[0]);
 
                // Parsing with no target type yields generic JSON tokens, and each row keeps its
                // column names as keys.
                object jsonObj = JsonConvert.DeserializeObject(json);
                // Marks the result successful, stores the rows, and sets the message 成功 (success),
                // two empty strings and 0.
                return result.SuccessResult1().SuccessResult2(jsonObj).SuccessResult3("成功").SuccessResult4("", "").SuccessResult5(0);
            }
            catch (Exception ex)
            {
                DBHelper.Instance.ResultException<object>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
