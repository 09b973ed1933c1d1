/*
 * Turns the data-collection client console off for parameter "0" or on for "1", and records the
 * command with status 2 afterwards. A parameter of "error" closes the TCP connection instead.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 处理报表上传的开关
    /// </summary>
    public class DataCollectClientConsoleCmdProcessor : CmdProcessor
    {
        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            // Comparison is exact and case-sensitive. Any other value, such as "2" or " 1", does
            // nothing and leaves the command status unchanged. A null parameter throws here.
            if (Parameter.Equals("0"))
            {
                DataCollectClientConsoleHelper.Instance.StopExe();
                BusinessFactory.CreateBusinessBase().UpdateTcpStatus(this.CmdId, 2);
            }
            else if (Parameter.Equals("1"))
            {
                DataCollectClientConsoleHelper.Instance.StartExe();
                BusinessFactory.CreateBusinessBase().UpdateTcpStatus(this.CmdId, 2);
            }
            else if (Parameter.Equals("error"))
            {
                TcpClientHelper.CloseConnect();
            }
        }
    }
}
