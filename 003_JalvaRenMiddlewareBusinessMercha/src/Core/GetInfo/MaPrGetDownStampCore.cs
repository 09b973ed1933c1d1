/*
 * Forwards the request's table name to the down-stamp data layer for the request's customer
 * account and returns its string result. Callers reach it through a lazily created shared
 * instance, and exceptions become a returned error model.
 */
using System;
using System.Reflection;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo
{
    public class MaPrGetDownStampCore : AccessTokenBaseBLL
    {
        #region 单例
        static MaPrGetDownStampCore instanse;
        public static MaPrGetDownStampCore Instance
        {
            // The first read creates the object and stores it in the static field, and every later
            // read returns that same object.
            get { if (instanse == null) instanse = new MaPrGetDownStampCore(); return instanse; }
        }
        #endregion
        /// <summary>
        /// Returns whatever the data layer built for the customer account in req.MELROVANCustId. The
        /// empty-string default is only used when that call throws.
        /// </summary>
        public ReturnModel<string> GetDownStamp(MaPrGetDownStampReq req) 
        {
            ReturnModel<string> restResult = new ReturnModel<string>() { Data = "" };
            try
            {
                return AbsGetDownStampDI.Create(req.MELROVANCustId).GetDownStamp(req.TableName);
                
            }
            catch (Exception ex)
            {
                // ResultException receives the model by ref, together with this runtime type name
                // and the current method name, so it can record the failure in the model returned
                // below.
                DBHelper.Instance.ResultException(ref restResult, "", ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return restResult;
            }
        }
    }

}
