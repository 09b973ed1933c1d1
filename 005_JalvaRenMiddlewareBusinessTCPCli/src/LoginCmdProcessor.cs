/*
 * Reacts to the server's reply to the Login line. A parameter of exactly "error" closes the TCP
 * connection, and anything else, including "ok", is ignored.
 */
using System;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 发起登录处理命令返回的处理  最佳实践
    /// </summary>
    public class LoginCmdProcessor : CmdProcessor
    {
        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            // A null parameter throws here, and the resolver logs the exception.
            if (!Parameter.Equals("ok") && Parameter.Equals("error"))
            {
                TcpClientHelper.CloseConnect();
            }

        }
    }
}
