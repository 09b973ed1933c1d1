/*
 * Fetches sector and password data from BOSS by handing the request to SectorAndPwdDI.GetBossData
 * and returning what it gives back. On an exception, the message and stack trace are logged under
 * the Pda type. ResultException then records the error into the empty pre-built response, which is
 * returned.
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
    public class SectorAndPwdCore : AccessTokenBaseBLL
    {
        private static SectorAndPwdCore instanse;
        public static SectorAndPwdCore Instance
        {
            // Returns one shared SectorAndPwdCore, created the first time Instance is read.
            get { if (instanse == null) instanse = new SectorAndPwdCore(); return SectorAndPwdCore.instanse; }
        }

        public ReturnModel<SectorAndPwdResp> GetList(SectorAndPwdReq req)
        {
            // Returned only when the BOSS call throws. It then carries an empty SectorAndPwdResp
            // plus the recorded error.
            ReturnModel<SectorAndPwdResp> result = new ReturnModel<SectorAndPwdResp>() { Data = new SectorAndPwdResp() };
            try
            {
                return result = JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.SectorAndPwdDI.Instance.GetBossData<SectorAndPwdReq, SectorAndPwdResp>(req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda
                   , "MerchantAssistant:SectorAndPwdCore.GetList"
                   , "msg:" + ex.Message + ex.StackTrace);
                // Called after logging, so both the log and the result describe the same failure.
                this.ResultException(ref result, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return result;
            }
        }
    }
}
