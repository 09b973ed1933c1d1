/*
 * Updates customer information. It creates an AbsCustomerDI for the request's MELROVANCustId,
 * passes the whole request to UpdateCustomerInfo, and returns that ReturnModel<string>. If that
 * call throws, ResultException fills a response that starts with empty Data, and that response is
 * returned. Callers use a single instance that is created lazily.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.UploadInfo
{
    /// <summary>
    /// 客户信息更新（轻）
    /// </summary>
    public class MaPrUpdateCustomerInfoCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance, created on the first read.
        /// </summary>
        private static MaPrUpdateCustomerInfoCore instanse;

        public static MaPrUpdateCustomerInfoCore Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new MaPrUpdateCustomerInfoCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 客户信息更新（轻）业务类
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Upload(MaPrUpdateCustomerInfoReq req)
        {
            // Returned only when the DI call throws.
            var resp = new ReturnModel<string> { Data = "" };
            try
            {
                // The whole request object is passed on unchanged, so all field checks happen
                // inside the DI call.
                return  AbsCustomerDI.Create(req.MELROVANCustId).UpdateCustomerInfo(req);
            }
            catch (Exception ex)
            {
                this.ResultException(ref resp, ex, this.GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;

            }

        }
    }
}
