/*
 * Fallback for command values that the factory switch does not map. It closes the TCP connection
 * when the parameter is exactly "error" and otherwise does nothing.
 */
using System;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 未找到可匹配的命令的时候的处理
    /// </summary>
    public class NoFindCmdProcessor : CmdProcessor
    {
        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            // Matching is case-sensitive, so "ERROR" leaves the connection open.
            if (!Parameter.Equals("ok") && Parameter.Equals("error"))
            {
                TcpClientHelper.CloseConnect();
            }
        }
    }
}
