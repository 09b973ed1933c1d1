/*
 * Passes a ForceUserOfflineReq to ForceUserOfflineDI.Instance.GetBossData and returns the
 * ReturnModel<string> it produces. If that call throws, the message and stack trace go to the Pda
 * log and ResultException fills a response that starts with empty Data, which is then returned.
 * The method is named GetList but makes only this single call. The class is used through one
 * lazily created Instance.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP
{
    /// <summary>
    /// 强行登出业务
    /// </summary>
    public class ForceUserOfflineCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance; it is null until the first read.
        /// </summary>
        private static ForceUserOfflineCore instanse;

        public static ForceUserOfflineCore Instance
        {
            get
            {
                // The object is created once, on the first access, and later reads return that
                // same object.
                if (instanse == null)
                {
                    instanse = new ForceUserOfflineCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// 强行登出
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> GetList(ForceUserOfflineReq req)
        {
            // This default response with empty Data is what the method returns when the DI call
            // throws.
            ReturnModel<string> resp = new ReturnModel<string> { Data = "" };

            try
            {

                resp = ForceUserOfflineDI.Instance.GetBossData<ForceUserOfflineReq, string>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:ForceUserOfflineCore.GetList", "msg:" + ex.Message + ex.StackTrace);
                // ResultException writes into resp by ref, using the class name and the reflected
                // method name.
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }

    }
}
