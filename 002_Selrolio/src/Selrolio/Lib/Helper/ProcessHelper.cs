using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// Windows 服务的安装、启动、停止与查询。本助手的系统服务名为 Selrolio.Middleware.WinService-{Rolled}，
    /// 程序为程序目录下的 Selrolio.Middleware.WinService.exe。查询失败（没有服务管理器）时按未安装处理
    /// </summary>
    public static class ProcessHelper
    {
        public const string WinServiceExe = "Selrolio.Middleware.WinService.exe";

        public static string WinServiceName
        {
            get { return "Selrolio.Middleware.WinService-" + CustConfigHelper.Rolled; }
        }

        /// <summary>
        /// 本助手的系统服务是否已安装
        /// </summary>
        public static bool IsWinServiceInstalled()
        {
            return IsWinServiceInstalled(WinServiceName);
        }

        public static bool IsWinServiceInstalled(string serviceName)
        {
            return GetService(serviceName) != null;
        }

        public static bool IsWinServiceRuning(string serviceName)
        {
            var sc = GetService(serviceName);
            try
            {
                return sc != null && sc.Status == ServiceControllerStatus.Running;
            }
            catch (Exception ex)
            {
                SysLogHelper.Error(null, ex);
                return false;
            }
        }

        /// <summary>
        /// 安装自带安装命令的服务程序（程序 install）
        /// </summary>
        public static void InstallWinServiceNT(string exePath)
        {
            RunAndWait(exePath, "install");
        }

        /// <summary>
        /// 卸载自带安装命令的服务程序（程序 uninstall）
        /// </summary>
        public static void UnInstallNT(string exePath)
        {
            RunAndWait(exePath, "uninstall");
        }

        public static void StartWinServiceNT(string serviceName)
        {
            StartWinService(serviceName, false);
        }

        /// <summary>
        /// 用 sc 安装本助手的系统服务；exePath 为空时用程序目录下的服务程序
        /// </summary>
        public static void InstallWinService(string exePath, bool isAutoStart)
        {
            var exe = string.IsNullOrWhiteSpace(exePath) ? FileHelper.GetCurrentPath(WinServiceExe) : exePath;
            RunAndWait("sc.exe", $"create \"{WinServiceName}\" binPath= \"\\\"{exe}\\\"\" start= {(isAutoStart ? "auto" : "demand")}");
        }

        /// <summary>
        /// 启动服务；serviceName 为空时启动本助手的系统服务
        /// </summary>
        public static void StartWinService(string serviceName, bool isWait)
        {
            var sc = GetService(string.IsNullOrWhiteSpace(serviceName) ? WinServiceName : serviceName);
            if (sc == null)
            {
                throw new Exception("服务未安装");
            }
            if (sc.Status != ServiceControllerStatus.Running)
            {
                sc.Start();
                if (isWait)
                {
                    sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
            }
        }

        public static void StopWinService()
        {
            var sc = GetService(WinServiceName);
            if (sc != null && sc.Status != ServiceControllerStatus.Stopped)
            {
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
        }

        public static void UnInstall()
        {
            RunAndWait("sc.exe", $"delete \"{WinServiceName}\"");
        }

        private static ServiceController GetService(string serviceName)
        {
            try
            {
                return ServiceController.GetServices().FirstOrDefault(m => string.Equals(m.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
                // 没有服务管理器（非 Windows）时视为未安装
                return null;
            }
        }

        private static void RunAndWait(string fileName, string args)
        {
            var psi = new ProcessStartInfo(fileName, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
            };
            using (var p = Process.Start(psi))
            {
                p.WaitForExit(60 * 1000);
            }
        }
    }
}
