/*
 * Base class for the concrete command handlers, and the factory that builds them.
 * CreateCmdProcessor maps a command name to a handler subclass. It then copies the command id,
 * parameter, customer id and branch number into the protected properties, which each subclass's
 * ProcessCommand reads. Handlers call methods on Parameter directly, so the factory must fill it
 * before ProcessCommand runs.
 */
using System;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 处理单个的命令
    /// </summary>
    public  class CmdProcessor:AbsCmdProcessor
    {
        /// <summary>
        /// 命令id
        /// </summary>
        protected int CmdId { get; set; }

        /// <summary>
        /// 命令参数
        /// </summary>
        protected string Parameter { get; set; }
        
        /// <summary>
        /// 命令客户编号
        /// </summary>
        protected int CustId { get; set; }

        /// <summary>
        /// 命令门店编号
        /// </summary>
        protected string BrancheNo { get; set; }

        /// <summary>
        /// 设置CmdId ,工作类型,参数
        /// </summary>
        /// <param name="cmdId">CmdId</param>
        /// <param name="commandName">工作类型名称</param>
        /// <param name="parameter">参数</param>
        public static  CmdProcessor CreateCmdProcessor(string commandName, string parameter, int cmdId = 0, int custid = 0, string brancheNo = "")
        {
            // NoFindCmdProcessor stays in place for any parsed enum value that the switch below
            // does not list.
            CmdProcessor cmdProcessor = new NoFindCmdProcessor();
            // Enum.Parse is case-sensitive and throws for a name outside TcpCmommandEnum. A
            // numeric string such as "99" parses to an undefined value instead, and that value
            // falls through the switch to the fallback handler.
            var command = (TcpCmommandEnum)Enum.Parse(typeof(TcpCmommandEnum), commandName);

            switch (command)
            {
                case TcpCmommandEnum.Login:
                    cmdProcessor = new LoginCmdProcessor();
                    break;
                case TcpCmommandEnum.ScanBuy:
                    cmdProcessor = new ScanBuyCmdProcessor();
                    break;
                case TcpCmommandEnum.PayResult:
                case TcpCmommandEnum.SendPacket:
                case TcpCmommandEnum.Notice:

                    // Three commands share one handler type. The enum value is passed in so the
                    // handler can choose its business loan object and pass the command name on.
                    cmdProcessor = new LoanCmdProcessor(command);
                    break;
                case TcpCmommandEnum.UpdateSql:
                    cmdProcessor = new UpdateSqlCmdProcessor();
                    break;
                case TcpCmommandEnum.Upgrade:
                    cmdProcessor = new UpgradeCmdprocessor();
                    break;
                case TcpCmommandEnum.Collect:
                    cmdProcessor = new DataCollectClientConsoleCmdProcessor();
                    break;
            }

            // The properties are set after construction, so subclass constructors cannot read
            // them.
            cmdProcessor.CmdId = cmdId;
            cmdProcessor.Parameter = parameter;
            cmdProcessor.CustId = custid;
            cmdProcessor.BrancheNo = brancheNo;
            return cmdProcessor;
        }
    }
}
