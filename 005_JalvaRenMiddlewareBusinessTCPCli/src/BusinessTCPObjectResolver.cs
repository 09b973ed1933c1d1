/*
 * Default resolver for pushed TCP commands. It logs each command with its parameter, ids and a
 * millisecond timestamp, then builds a handler through CmdProcessor.CreateCmdProcessor and runs
 * its ProcessCommand. Any exception thrown while creating or running the handler is logged by
 * message only and swallowed, including an unknown command name rejected by Enum.Parse.
 */
using System;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Business.Data.Factory;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 内导 默认对象解析实现
    /// </summary>
    public class BusinessTCPObjectResolver : IBusinessObjectResolver
    {

        #region 内导 默认对象解析实现 构造函数

        /// <summary>
        /// 内导 默认对象解析实现 构造函数
        /// </summary>
        public BusinessTCPObjectResolver()
        {
        }

        #endregion
        /// <summary>
        /// 解析工作类型并且执行具体操作
        /// </summary>
        /// <param name="commandName">工作类型</param>
        /// <param name="parameter">工作参数</param>
        public string ExecuteCommand(string commandName, string parameter, int cmdId = 0, int custid=0,string brancheNo="")
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "BusinessTCPObjectResolver", string.Format("收到TCP 推送命令,{0}...{1}...{2}...{3}...{4}...{5}", commandName, parameter, cmdId, custid, brancheNo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")));
            try
            {
                // Creation and processing share one try, so a failed parse and a failed handler
                // are reported the same way.
                CmdProcessor.CreateCmdProcessor(commandName, parameter, cmdId, custid, brancheNo).ProcessCommand();
       
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "BusinessTCPObjectResolver", ex.Message);
            }
            // The string "false" is returned in every case, on success or failure, so a caller
            // cannot learn the outcome from it.
            return "false";
        }

    }
}
