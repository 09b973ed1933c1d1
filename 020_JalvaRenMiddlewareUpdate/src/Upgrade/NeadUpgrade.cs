/*
 * Launches the external updater once the processes that would block it are stopped.
 * StartUpdateProcess kills helper and data-collection executables and other copies of this
 * program. It then starts the updater with DownUrl as its argument, unless a process running that
 * exact file is already found.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// 用于需要Kill完其他Exe之后才需要弹出更新提醒框的方式，也不需要显示更新提醒框
    /// </summary>
    public class NeadUpgrade : CommUpgrade
    {
        /// <summary>
        /// Same updater path as the private static field in CommUpgrade, built from the
        /// AutoUpdateApp setting.
        /// </summary>
        private string autoUpdateApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["AutoUpdateApp"] ?? "");
                
        public void StartUpdateProcess()
        {
            //得先关闭下载Update.Exe进程和Process打印进程Exe
            ProcessHelper.KillProcessAllExe();
            //Kill掉数据采集打印
            DataCollectClientConsoleHelper.Instance.StopExe();
            //得先kill掉当前进程之外的其他该Exe的进程
            ProcessHelper.TryKillCurOtherExeProcess();
            //调用下载器更新
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:NeadUpgrade", string.Format("NeadUpgrade，StartUpdateProcess autoUpdateAppFile:{0}", autoUpdateApp));
                //需要搜索一遍进程，确认之前下载文件的进程已存在
                var processList = Process.GetProcesses();
                bool isExist = false;
                foreach (var process in processList)
                {
                    try
                    {
                        // The match is an exact, case-sensitive path comparison.
                        if (process.MainModule.FileName == autoUpdateApp)
                        {
                            isExist = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:NeadUpgrade", string.Format("NeadUpgrade，StartUpdateProcess autoUpdateAppFile1:{0}",ex.Message+ex.StackTrace));
                    }
                }
                if (false == isExist)   //选择更新才开启升级进程
                {
                    //下载连接
                    if (File.Exists(autoUpdateApp))
                    {
                        // The download URL is the updater's only command-line argument.
                        Process.Start(autoUpdateApp, DownUrl);
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:NeadUpgrade", string.Format("NeadUpgrade，StartUpdateProcess autoUpdateAppFile:{0}", ex.Message + ex.StackTrace));
            }
        }
    }
}
