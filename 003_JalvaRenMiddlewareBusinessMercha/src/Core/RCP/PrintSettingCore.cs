/*
 * Fetches print settings from BOSS through PrintSettingDI.GetBossData and returns its result
 * directly. When that call throws, the message and stack trace go to the Pda log, and
 * ResultException fills the empty pre-built result, which is returned instead.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.RCPDTO.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP
{
    /// <summary>  
    /// 从BOSS获取数据
    /// </summary>
    public class PrintSettingCore : AccessTokenBaseBLL
    {
        private static PrintSettingCore instanse;
        public static PrintSettingCore Instance
        {
            // Lazily builds one PrintSettingCore on first access and reuses it for later calls.
            get { if (instanse == null) instanse = new PrintSettingCore(); return PrintSettingCore.instanse; }
        }

        public ReturnModel<PrintSettingResp> GetList(PrintSettingReq req)
        {
            ReturnModel<PrintSettingResp> result = new ReturnModel<PrintSettingResp>() { Data = new PrintSettingResp() };
            try
            {
                // The assignment and return happen together, so the pre-filled result matters only
                // on the exception path.
                return result = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.PrintSettingDI.Instance.GetBossData<PrintSettingReq, PrintSettingResp>(req);                
            }
            catch (Exception ex)
            {
                // Logs under a fixed "MerchantAssistant:PrintSettingCore.GetList" label, before
                // the error is written into the result.
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda
                   , "MerchantAssistant:PrintSettingCore.GetList"
                   , "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }         
        }
    }
}
