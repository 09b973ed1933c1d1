/*
 * Handles PDA requests: it logs the command and parameter, then passes only the parameter to
 * PDADuplexHelper and returns its string.
 */
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System;

namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver
{
    public class PDABusinessWCFObjectResolver : AbsBusinessObjectResolver
    {
        public override string ExecuteCommand(string commandName, string parameter, int custid = 0, string branchNo = "")
        {

            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: BusinessWCFObjectPDAResolver:", "BusinessWCFObjectPDAResolver,commandName:" + commandName + ",parameter:" + parameter);
                // commandName is used only in the log line; routing is left to PDADuplexHelper.
                return PDADuplexHelper.Instance.Process(parameter);

            }
            catch (Exception e)
            { 
                // Any exception is logged with its stack trace and answered with a
                // DeserializeObject error in JSON.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA: BusinessWCFObjectPDAResolver:", " BusinessWCFObjectPDAResolver  ex.Message:" + e.Message + ",ex.StackTrace:" + e.StackTrace);
                return new WCFResult<string>().Error(KmWCFError.DeserializeObject).ToJson(); ;
            }
        }


    }
}
