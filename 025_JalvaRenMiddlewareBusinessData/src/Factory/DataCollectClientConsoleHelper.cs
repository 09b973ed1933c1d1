/*
 * Starts and stops the external data-collection console program through one shared instance. The
 * program path is read from configuration on every access to ExePath, so StartExe and StopExe both
 * act on the current setting. StartExe logs an error and returns when the path is unset or the
 * file is missing, and it does nothing when a process with the same file name is already running.
 * StopExe passes the path and its bare file name to ProcessHelper.KillProcess.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace JalvaRen.Middleware.Business.Data.Factory
{
    /// <summary>
    /// 数据采集控制台程序的启停；程序路径取 appSettings "DataCollectClientConsole"(相对程序目录)
    /// </summary>
    public class DataCollectClientConsoleHelper
    {
        /// <summary>
        /// Created once when the class is first used; the private constructor leaves Instance as
        /// the only way to reach it.
        /// </summary>
        private static readonly DataCollectClientConsoleHelper _instance = new DataCollectClientConsoleHelper();

        public static DataCollectClientConsoleHelper Instance
        {
            get { return _instance; }
        }

        private DataCollectClientConsoleHelper()
        {
        }

        /// <summary>
        /// 采集程序的完整路径；没有配置时为null
        /// </summary>
        public string ExePath
        {
            get
            {
                string exe = ConfigurationManager.AppSettings["DataCollectClientConsole"];
                // A relative setting such as tools\collector.exe resolves under the application
                // base directory; Path.Combine returns a rooted setting unchanged.
                return string.IsNullOrWhiteSpace(exe) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            }
        }

        /// <summary>
        /// 启动采集程序(已在运行时不再启动)
        /// </summary>
        public void StartExe()
        {
            string exePath = ExePath;
            if (exePath == null || !File.Exists(exePath))
            {
                LogWriter.Current.WriteText(AllowLogType.Error, "启动数据采集程序", "采集程序不存在:" + exePath);
                return;
            }
            string name = Path.GetFileNameWithoutExtension(exePath);
            // The check matches the process name only, so any running process with that file name
            // counts as already started.
            if (Process.GetProcessesByName(name).Any())
            {
                return;
            }
            // The working directory is the exe's own folder, so the launched program resolves its
            // relative file paths there.
            Process.Start(new ProcessStartInfo(exePath) { WorkingDirectory = Path.GetDirectoryName(exePath), UseShellExecute = false });
        }

        /// <summary>
        /// 结束采集程序
        /// </summary>
        public void StopExe()
        {
            string exePath = ExePath;
            if (exePath == null)
            {
                return;
            }
            // Unlike StartExe, there is no file-existence check here; only an unset setting skips
            // the kill.
            ProcessHelper.KillProcess(exePath, Path.GetFileNameWithoutExtension(exePath));
        }
    }
}
