/*
 * Sends a user-offline request to BOSS through UserOfflineDI.GetBossData, with a string payload,
 * and returns that result unchanged. If the call throws, the message and stack trace are logged
 * under the Pda type with the label given below. ResultException then writes the error into a
 * result whose Data is an empty string.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.RCP
{
    /// <summary>
    /// 从BOSS获取数据
    /// </summary>
    public class UserOfflineCore : AccessTokenBaseBLL
    {
        private static UserOfflineCore instanse;
        public static UserOfflineCore Instance
        {
            // Creates the single UserOfflineCore lazily on first read of Instance.
            get { if (instanse == null) instanse = new UserOfflineCore(); return UserOfflineCore.instanse; }
        }

        public ReturnModel<string> GetList(UserOfflineReq req)
        {
            // The empty-string Data is what a caller sees when GetBossData throws.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                return result = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.UserOfflineDI.Instance.GetBossData<UserOfflineReq, string>(req);
            }
            catch (Exception ex)
            {
                // The log label passed here is the literal text shown, and it is independent of
                // this class's type name.
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda
                   , "MerchantAssistant:UserLoginStatusCore.GetList"
                   , "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
