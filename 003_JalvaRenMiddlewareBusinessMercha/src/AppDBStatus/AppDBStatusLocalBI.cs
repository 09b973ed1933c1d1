/*
 * Wraps the inherited AppDb status lookup for the local entry point. It logs the request, calls
 * the Remote class's lookup, logs the result and returns it as a stream. LogSource is overridden
 * to "Local", so these log lines show which path handled the call.
 */
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data;
using JalvaRen.Middleware.Data.MsSql;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using Newtonsoft.Json;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatus
{
    /// <summary>
    /// 系统设置处理类
    /// </summary>
    public class AppDBStatusLocalBI : AppDBStatusRemoteBI
    {
        #region Singleton
        /// <summary>
        /// This static field belongs only to this class, so Local and Remote each keep their own
        /// single object.
        /// </summary>
        static AppDBStatusLocalBI instanse = null;
        public static AppDBStatusLocalBI Instance
        {
            get
            {
                // The object is created on the first read of Instance and reused after that.
                if (instanse == null)
                {
                    instanse = new AppDBStatusLocalBI();
                }
                return instanse;
            }
        }
        #endregion

        /// <summary>
        /// Overrides the virtual "Remote" value, so any code reading LogSource on this object gets
        /// "Local".
        /// </summary>
        public override string LogSource { get; set; } = "Local";

        /// <summary>
        /// 获取AppDb状态
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public new Stream GetAppDBStatus(GetAppDBStatusReq req)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "-----------------------------------------------------------");
            // The request is serialized with Json.NET before the lookup runs, so the log holds the
            // input even if the lookup throws.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "GetAppDBStatus  " + LogSource + " ,req:" + JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "-----------------------------------------------------------");
            // Here base is AppDBStatusRemoteBI, whose hiding method forwards to AppDBStatusBI.
            // This method is declared new, so callers holding a base-typed reference skip this
            // logging.
            var result = base.GetAppDBStatus(req);
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "-----------------------------------------------------------");
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "GetAppDBStatus  " + LogSource + " ,response:" + JsonConvert.SerializeObject(result));
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAppDBStatus:", "-----------------------------------------------------------");
            // Result turns the ReturnModel into the Stream this method returns.
            return Result(result);
        }
    }
}
