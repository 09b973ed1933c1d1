/*
 * Fetches customer wholesale price classes (批发价类别) for one tenant through a single shared instance
 * that is created lazily. Unlike the customer-list query, GetList hands the whole request object
 * to the customer data-access layer and returns its typed list model as is. On an exception, the
 * prepared result holding an empty list goes to DBHelper.Instance.ResultException with the class
 * and method names, and that result is returned.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    /// <summary>
    /// 获取客户批发价类别
    /// </summary>
    public class MaPrGetCustomerPifaPriceClassListCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// The shared instance; it stays null until Instance is first read.
        /// </summary>
        private static MaPrGetCustomerPifaPriceClassListCore instanse = null;
        /// <summary>
        /// 获取MaPrGetCustomerPifaPriceClassListCore实例
        /// </summary>
        public static MaPrGetCustomerPifaPriceClassListCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrGetCustomerPifaPriceClassListCore();
                }
                return instanse;
            }
        }

        /// <summary>
        /// 获取客户批发价类别
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<System.Collections.Generic.List<MaPrGetCustomerPifaPriceClassListResp>> GetList(MaPrGetCustomerPifaPriceClassListReq req)
        {
            // Returned only from the catch path, because success returns the data layer's model
            // instead.
            ReturnModel<System.Collections.Generic.List<MaPrGetCustomerPifaPriceClassListResp>> result = new ReturnModel<System.Collections.Generic.List<MaPrGetCustomerPifaPriceClassListResp>>
            {
                Data = new System.Collections.Generic.List<MaPrGetCustomerPifaPriceClassListResp>()
            };

            try
            {
                // The data-access object is chosen per tenant from MELROVANCustId.
                ICustomerDI iDI = AbsCustomerDI.Create(req.MELROVANCustId);
                // The full request is passed, so the data layer decides which of its fields filter
                // the list.
                return result = iDI.GetCustomerPifaPriceClassList(req);
            }
            catch (Exception ex)
            {
                // result is passed by ref so the helper can fill in the failure before it is
                // returned.
                DBHelper.Instance.ResultException<System.Collections.Generic.List<MaPrGetCustomerPifaPriceClassListResp>>(ref result, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
