/*
 * Passes an AppVersionStatusReq to AppVersionStatusDI.Instance.GetBossData and returns the
 * ReturnModel<string> it gets back. If that call throws, the error is written to the Pda log and
 * ResultException fills a response that starts with empty Data, which is returned instead. Callers
 * reach the class through a single lazily created Instance.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP
{
    /// <summary>
    /// app强制升级业务
    /// </summary>
    public class AppVersionStatusCore : AccessTokenBaseBLL
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static AppVersionStatusCore instanse;

        public static AppVersionStatusCore Instance
        {
            get
            {
                // The object is created only on the first read, and every later read returns that
                // same object.
                if (instanse == null)
                {
                    instanse = new AppVersionStatusCore();
                }
                return instanse;
            }

        }
        /// <summary>
        /// app强制升级变更
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> GetList(AppVersionStatusReq req)
        {
            // This default is returned only when the call throws; on success the DI response
            // replaces it completely.
            ReturnModel<string> resp = new ReturnModel<string> { Data = "" };

            try
            {

                resp = AppVersionStatusDI.Instance.GetBossData<AppVersionStatusReq, string>(req);
                return resp;
            }
            catch (System.Exception ex)
            {
                // The log text is the msg: prefix followed by the message and the stack trace,
                // with no separator between them.
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:AppVersionStatusCore.GetList", "msg:" + ex.Message + ex.StackTrace);
                // The class name and the method name, taken by reflection, go to ResultException
                // with resp passed by ref.
                this.ResultException(ref resp, ex, GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return resp;
            }

        }

    }
}
