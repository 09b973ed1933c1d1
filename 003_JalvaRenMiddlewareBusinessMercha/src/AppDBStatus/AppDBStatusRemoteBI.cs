/*
 * Provides the remote AppDb status lookup as a lazily created single instance. Requests pass
 * straight to AppDBStatusBI, and its ReturnModel comes back unchanged. Its virtual LogSource lets
 * the Local subclass change the log label.
 */
using JalvaRen.Middleware.Data;
using JalvaRen.Middleware.Data.MsSql;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant;

namespace JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatus
{
    /// <summary>
    /// 系统设置处理类
    /// </summary>
    public class AppDBStatusRemoteBI : AppDBStatusBI
    {
        #region Singleton
        static AppDBStatusRemoteBI instanse = null;
        public static AppDBStatusRemoteBI Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new AppDBStatusRemoteBI();
                }
                return instanse;
            }
        }
        #endregion
        public virtual string LogSource { get; set; } = "Remote";
        /// <summary>
        /// Declared new, so it hides the base method rather than overriding it: the static type of
        /// the reference decides which version runs.
        /// </summary>
        public new ReturnModel<AppDBStatusResp> GetAppDBStatus(GetAppDBStatusReq req)
        {
            return base.GetAppDBStatus(req);
        }
    }
}
