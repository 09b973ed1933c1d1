/*
 * Manages local processes, batch files and service lookups for the installed program. The kill
 * methods list processes, compare names, ids or executable paths read through GetPath, and swallow
 * each per-process error so one inaccessible or exited process does not stop the loop. GetRolled
 * reads a marker from the program's Config folder through XmlAnalysisHelper, and RunBat blocks
 * until the batch file ends.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml;
using JalvaRen.Middleware.Common.Component.Common.Imp;

namespace JalvaRen.Middleware.Common.Component
{
    /// <summary>
    /// 进程、批处理与Windows服务
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// 结束名为processName的全部进程(exePath给出时只结束从该文件启动的)
        /// </summary>
        public static void KillProcess(string exePath, string processName)
        {
            // GetFullPath lets a relative exePath match the absolute module path that GetPath
            // returns.
            string fullPath = string.IsNullOrWhiteSpace(exePath) ? null : Path.GetFullPath(exePath);
            foreach (Process p in Process.GetProcessesByName(processName))
            {
                try
                {
                    // GetPath returns null when a module cannot be read, so with a path filter
                    // such processes are never killed.
                    if (fullPath == null || string.Equals(GetPath(p), fullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        p.Kill();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 结束从程序目录启动的全部其他进程(当前进程除外)
        /// </summary>
        public static void KillProcessAllExe()
        {
            string baseDir = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
            int currentId = Process.GetCurrentProcess().Id;
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    string path = GetPath(p);
                    // The prefix match also catches executables in subfolders of the base
                    // directory. The id check keeps the calling process alive.
                    if (p.Id != currentId && path != null && path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    {
                        p.Kill();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 结束与当前进程同名的其他进程(同一程序的其他实例)
        /// </summary>
        public static void TryKillCurOtherExeProcess()
        {
            Process current = Process.GetCurrentProcess();
            // Filtering on the id spares the running instance, while every other process with the
            // same name is killed.
            foreach (Process p in Process.GetProcessesByName(current.ProcessName).Where(x => x.Id != current.Id))
            {
                try
                {
                    p.Kill();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 本机安装标识：Config\Rolled.xml中CheckRolled/Rolled的值，没有时为空串
        /// </summary>
        public static string GetRolled()
        {
            try
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Config\Rolled.xml");
                if (File.Exists(file))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    // The XPath is relative to the document, so it matches Rolled children of a
                    // root CheckRolled element. Only the first match's text is returned.
                    return XmlAnalysisHelper.GetNodeListText(doc, "CheckRolled/Rolled").FirstOrDefault() ?? string.Empty;
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        public static bool IsWinServiceInstalled(string serviceName)
        {
            try
            {
                // Service names are compared ignoring case. A failure to list services is reported
                // as not installed.
                return ServiceController.GetServices().Any(s => string.Equals(s.ServiceName, serviceName, StringComparison.OrdinalIgnoreCase));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 运行批处理文件并等待结束(工作目录为其所在目录)
        /// </summary>
        public static void RunBat(string batPath)
        {
            // The path is quoted so spaces survive. /c makes cmd exit when the batch file ends,
            // which lets WaitForExit return.
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", "/c \"" + batPath + "\"")
            {
                WorkingDirectory = Path.GetDirectoryName(batPath),
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
            }
        }

        private static string GetPath(Process p)
        {
            try
            {
                // MainModule throws for processes the caller cannot inspect, hence the null
                // result.
                return p.MainModule.FileName;
            }
            catch
            {
                return null;
            }
        }
    }
}
