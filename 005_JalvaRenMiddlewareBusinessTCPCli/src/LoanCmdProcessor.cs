/*
 * Handles PayResult, SendPacket and Notice pushes. It pulls data for the parameter through the
 * business loan object chosen by the command, then marks the command with status 2. Calls are
 * serialized per parameter value through a lock object from LockHelper. A static last-success
 * value drops an immediate repeat of the most recently handled parameter.
 */
using System;
using System.Threading;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 发起异步处理拉取后台状态为未读取的订单数据
    /// </summary>
    public class LoanCmdProcessor : CmdProcessor
    {
        /// <summary>
        /// 上次拉取的信息ID内容
        /// </summary>
        private static string LastSuccessfulParameter = string.Empty;

        TcpCmommandEnum _command;

        public LoanCmdProcessor(TcpCmommandEnum command)
        {
            this._command = command;
        }

        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            //对同一个ID进行加锁
            Monitor.Enter(LockHelper.GetLock(this.Parameter));
            try
            {
                //已经成功处理过,有可能短时间内发太多
                if (LastSuccessfulParameter == this.Parameter)
                {
                    // Only one successful parameter is remembered, and all three command types
                    // share it. So A, A skips the second A, but A, B, A pulls A again. The finally
                    // block still releases the lock on this return.
                    return;
                }

                //拉取同步数据
				if (BusinessFactory.CreateBusinessLoan(_command).PullLoanData( Parameter, _command.ToString(), CustId))
				{
                    //记录完成状态
                    BusinessFactory.CreateBusinessBase().UpdateTcpStatus(this.CmdId, 2);
					// This is set only when the pull reports success, so a failed pull can be
					// retried by a later push that carries the same parameter.
					LastSuccessfulParameter = this.Parameter;
				}

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Exit depends on GetLock returning the same object for an equal parameter as it
                // did at Enter.
                Monitor.Exit(LockHelper.GetLock(this.Parameter));
            }
        }

    }
}
