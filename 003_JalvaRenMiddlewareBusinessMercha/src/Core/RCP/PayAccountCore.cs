/*
 * Fetches payment-account settings from BOSS by passing the request to PayAccountDI.GetBossData
 * and returning its result as the response. On an exception, the message and stack trace are
 * written to the Pda log, and ResultException then records the error in the pre-filled result,
 * which is returned.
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
    /// 收款方式设置表
    /// </summary>
    public class PayAccountCore : AccessTokenBaseBLL
    {
        private static PayAccountCore instanse;
        public static PayAccountCore Instance
        {
            // Creates the shared instance on first access and returns the same object afterwards.
            get { if (instanse == null) instanse = new PayAccountCore(); return PayAccountCore.instanse; }
        }

        #region Method
        /// <summary>
        /// 从BOSS获取数据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<PayAccountSetPostDataResp> GetList(PayAccountReq req)
        {
            // Stays the return value only if GetBossData throws. Otherwise it is overwritten by
            // the fetched result.
            ReturnModel<PayAccountSetPostDataResp> result = new ReturnModel<PayAccountSetPostDataResp>() { Data = new PayAccountSetPostDataResp() };
            try
            {

                result = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.PayAccountDI.Instance.GetBossData<PayAccountReq, PayAccountSetPostDataResp>(req);

            }
            catch (Exception ex)
            {
                // Logging happens before ResultException, so the stack trace is kept in the log
                // even though only the result goes back to the caller.
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda
                   , "MerchantAssistant:PayAccountCore.GetList"
                   , "msg:" + ex.Message + ex.StackTrace);
                this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
            return result;
        }
        #endregion
    }
}
