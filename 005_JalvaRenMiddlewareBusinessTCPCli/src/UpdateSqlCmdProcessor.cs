/*
 * Handles the UpdateSql push. It asks AbsUpdate whether a newer SQL version exists; if so, it
 * starts UpdateProcessDetail with the download URL and the command id, and otherwise it marks the
 * command with status 2 directly. A static flag skips commands that arrive while one is still
 * being handled.
 */
using System;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.TCPClient
{
    /// <summary>
    /// 远程的更新底层SQL数据
    /// </summary>
    public class UpdateSqlCmdProcessor : CmdProcessor
    {
        private static bool Status = false;
        /// <summary>
        /// 处理对应的命令
        /// </summary>
        public override void ProcessCommand()
        {
            if (Status)
            {
                //处理中
                return;
            }
            // The flag is shared by every instance, so only one UpdateSql command proceeds past
            // this point at a time.
            Status = true;
            try
            {
                var res = AbsUpdate.GetYunShangSqlVersionInfo();
                if (res.IsNeedUpdate)
                {
                    var p = UpdateProcessDetail.Create();
                    p.DownLoadUrl = res.DownLoadUrl;
                    // In this branch the command id is handed to BeginUpdateSql, and the status is
                    // not updated here.
                    p.BeginUpdateSql(CmdId);
                }
                else
                {
                    BusinessFactory.CreateBusinessBase().UpdateTcpStatus(CmdId, 2);
                }
                // The flag is cleared only on this path. When the version check or the update
                // throws, the catch logs the error and Status stays true, so later UpdateSql
                // commands return at once.
                Status = false;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "ProcessCommand-Start", ex.Message + "," + ex.StackTrace);
            }
        }
    }
}
