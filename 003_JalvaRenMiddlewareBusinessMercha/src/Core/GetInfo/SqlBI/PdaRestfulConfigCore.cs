/*
 * Returns the PDA API service address held by the SQL data layer. It calls the PdaRestfulConfigDI
 * singleton directly rather than a per-customer factory, and it turns exceptions into the returned
 * model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SqlDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI
{
    /// <summary>
    /// 获取PDARestful Api 服务地址
    /// </summary>
    public class PdaRestfulConfigCore : BaseBLL
    {
        static PdaRestfulConfigCore instanse;
        /// <summary>
        /// Lazily built and reused by every later call.
        /// </summary>
        public static PdaRestfulConfigCore Instance { get { if (instanse == null) instanse = new PdaRestfulConfigCore(); return PdaRestfulConfigCore.instanse; } }

        /// <summary>
        /// 获取Pda 的Api服务地址
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<PdaRestfulConfigResp> GetPdaRestfulConfig(PdaRestfulConfigReq req)
        {
            // The preset response object is what the catch path returns if the lookup throws.
            ReturnModel<PdaRestfulConfigResp> r = new ReturnModel<PdaRestfulConfigResp>() { Data = new PdaRestfulConfigResp() };
            try
            {
                // The lookup takes no arguments, and its model, including its status, becomes the
                // reply.
                r = PdaRestfulConfigDI.Instance.GetPdaRestfulConfig();
                return r;
            }
            catch (Exception ex)
            {
                // The failure is turned into r by ResultException through the ref, using the class
                // and method names.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }
    }
}
