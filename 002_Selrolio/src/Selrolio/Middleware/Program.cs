/*
 * Starts the middleware as a single Windows Forms instance per configured name, checks for updates
 * before showing the main window, and launches background work. Main takes a named mutex, then
 * runs a one-time legacy upgrade and an optional synchronous version check. Only after that does
 * it register UIUpgradeCallBack for later checks raised through MiddlewareDailyTaskModel. Main and
 * UIUpgradeCallBack share MiddlewareDailyTaskModel.IsUpgrading: once the callback launches the
 * external updater it sets the flag, and Main exits instead of opening MainForm. Two background
 * tasks then promote files staged under Upgrade\Temp and regenerate the collection service's
 * database list before installing and starting that service.
 */
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Api.Request;
using Selrolio.Model.Api.Response;
using Selrolio.Model.Sys;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Selrolio.Middleware
{
    static class Program
    {
        /// <summary>
        /// Owned by Main from creation until MainForm closes; its name comes from
        /// CustConfigHelper.Rolled, so a second process with the same value finds it already taken.
        /// </summary>
        public static Mutex mutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            bool ret;
            // ret is true only when this call created the mutex, so only the first process with
            // this name continues; later ones just show a notice.
            mutex = new Mutex(true, CustConfigHelper.Rolled, out ret);
            if (ret)
            {
                // After a successful legacy upgrade the mutex is closed first, so the restarted
                // process can create it again.
                if (BI.Other.OldExeFirstUpgradeBI.TryFirstUpgrade())
                {
                    mutex.Close();
                    Application.Restart();
                    Environment.Exit(0);
                }
                if (CustConfigHelper.GetCustSetComInstrance().IsCloseUpgrade != "1")
                {
                    // Runs synchronously before any form exists; a forced or accepted update sets
                    // IsUpgrading, and the process then quits so the updater can replace files.
                    UIUpgradeCallBack(UpgradeTriggerType.程序运行时_查询升级);
                    if (MiddlewareDailyTaskModel.IsUpgrading)
                    {
                        Application.Exit();
                        Environment.Exit(0);
                        return;
                    }
                }
                // Later checks come back through this event, after the startup check above has
                // already run.
                MiddlewareDailyTaskModel.RunMainFormUIUpgradeCallBack += UIUpgradeCallBack;
                Upgrade_AutoUpdater();
                StartCollectService();
                Application.Run(new MainForm());
                // Reached once the message loop ends when MainForm closes.
                mutex.ReleaseMutex();
            }
            else
            {
                MessageBoxEx.Notice("当前程序已经在运行中...");
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object, so its ToString text is wrapped in a new
            // Exception for logging.
            SysLogHelper.Error(null, new Exception(e.ExceptionObject.ToString()));
        }

        /// <summary>
        /// Asks the server whether this version needs upgrading, then either launches the updater
        /// silently or asks the user. Without a customer id or a branch number from the first
        /// config entry, it returns before sending anything.
        /// </summary>
        private static void UIUpgradeCallBack(UpgradeTriggerType st)
        {
            var ver = AppConfigHelper.GetVersionInstrance();
            var cc = CustConfigHelper.GetInstrance()?.FirstOrDefault();
            var custId = cc?.CustId ?? 0;
            if (custId == 0)
            {
                return;
            }
            var brsNo = cc?.CustConfigBrs?.FirstOrDefault()?.BranchNo;
            if (string.IsNullOrWhiteSpace(brsNo))
            {
                return;
            }
            //构建请求参数 请求接口
            var urlCheckVersion = AppConfigHelper._baseUrl + "/api/base/General/CheckVersion";
            var intput = new CheckVesionInput
            {
                BrachNo = brsNo,
                CustId = custId,
                VersionCode = ver,
            };
            //发送服务器
            var returnT2 = HttpHelper.PostHttp<KmmResult<CheckVesionRes>>(null, urlCheckVersion, intput);
            // A failed request or a result that is not OK is dropped silently, even for a manual
            // check.
            if (returnT2.Item1)
            {
                if (returnT2.Item2?.IsOk == true)
                {
                    var data = returnT2.Item2.data;
                    if (data.IsNeedUpgrade)
                    {
                        // && binds tighter than ||, so the first trigger value always upgrades
                        // silently, and a forced upgrade does too for the runtime and manual
                        // triggers; for any other trigger the hour windows decide. Hour <= 4
                        // covers up to 04:59, so a forced upgrade at 04:59 runs silently while one
                        // at 05:30 falls through to the prompt.
                        if (st == UpgradeTriggerType.程序开始运行_查询升级 ||
                            data.UpgradeType == (int)UpgradeType.强制类型 && DateTime.Now.Hour >= 2 && DateTime.Now.Hour <= 4 ||
                            data.UpgradeType == (int)UpgradeType.强制类型 && DateTime.Now.Hour >= 6 && DateTime.Now.Hour <= 9 ||
                            (data.UpgradeType == (int)UpgradeType.强制类型 && (st == UpgradeTriggerType.程序运行时_查询升级 || st == UpgradeTriggerType.手动_查询升级)))
                        {//强制升级：02点至04点、06点至09点，或程序启动、手动检测时
                            if (st != UpgradeTriggerType.程序运行时_查询升级)
                            {// 不是程序启动时的检测，延迟20秒钟升级
                                // Blocks the calling thread for 20 seconds; the startup check
                                // passes the runtime trigger and skips it, so the app does not
                                // stall before the form appears.
                                Thread.Sleep(20 * 1000);
                            }
                            MiddlewareDailyTaskModel.IsUpgrading = true;
                            SysLogHelper.Debug(null, "UIUpgradeCallBack升级", st.ToString());
                            // The quoted updater path and quoted download URL are passed, followed
                            // by a trailing 1 argument.
                            Process.Start($"\"{FileHelper.GetCurrentPath("Upgrade\\Selrolio.AutoUpdate.exe")}\"", $"\"{data.DownLoadUrl}\" 1");   //自动
                            return;
                        }
                        else
                        {
                            // Prevents a second prompt while one from an earlier trigger is still
                            // open; the flag is cleared after the dialog closes, whatever the
                            // answer.
                            if (MiddlewareDailyTaskModel.IsUpgradeMessageBoxShow)
                            {
                                return;
                            }
                            MiddlewareDailyTaskModel.IsUpgradeMessageBoxShow = true;
                            if (MessageBoxEx.ShowAutoClose($"检测到最新版本v{data.VersionCode},是否升级") == DialogResult.OK)
                            {
                                //手动升级
                                SysLogHelper.Debug(null, "UIUpgradeCallBack升级，手动", st.ToString());
                                Process.Start($"\"{FileHelper.GetCurrentPath("Upgrade\\Selrolio.AutoUpdate.exe")}\"", $"\"{data.DownLoadUrl}\" 1");
                                System.Threading.Thread.Sleep(200);
                                // Set after the updater has been started; Main reads it only on
                                // the startup path.
                                MiddlewareDailyTaskModel.IsUpgrading = true;
                            }
                            MiddlewareDailyTaskModel.IsUpgradeMessageBoxShow = false;
                        }

                    }
                    else
                    {
                        // Only a manual check reports that no update exists.
                        if (st == UpgradeTriggerType.手动_查询升级)
                        {
                            MessageBoxEx.Notice("没有检测到可升级版本");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 升级程序 替换旧包
        /// </summary>
        private static void Upgrade_AutoUpdater()
        {
            // Runs off the UI thread after a 2 second delay, copying everything the updater staged
            // in Upgrade\Temp over Upgrade and then removing Temp; failures are logged, not
            // rethrown.
            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(2 * 1000);
                try
                {
                    string baseDir = FileHelper.GetCurrentPath($"Upgrade\\");
                    string dir = baseDir + "Temp\\";
                    if (FileHelper.CheckDirectory(dir))
                    {
                        FileHelper.CopyFile(new System.IO.DirectoryInfo(dir), baseDir);
                        FileHelper.DeleteDirectory(dir);
                    }
                }
                catch (Exception ex)
                {
                    SysLogHelper.Error(null, ex);
                }
            });
        }

        /// <summary>
        /// Does nothing unless a collect directory exists next to the program; the service name
        /// carries the same Rolled suffix as the mutex.
        /// </summary>
        private static void StartCollectService()
        {
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    string baseDir = FileHelper.GetCurrentPath($"collect");
                    if (FileHelper.CheckDirectory(baseDir))
                    {
                        var serviceName = "KmCollectService1-" + CustConfigHelper.Rolled;
                        // When 123.txt exists, the service is uninstalled if present, and no
                        // config is written.
                        if (FileHelper.CheckFileExists(baseDir + "\\123.txt"))
                        {
                            if (ProcessHelper.IsWinServiceInstalled(serviceName))
                            {
                                ProcessHelper.UnInstallNT(baseDir + "\\km.collect.plugins.exe");
                            }
                            return;
                        }

                        var list = CustConfigHelper.GetInstrance();
                        // With no configuration entries, the existing db.xml and service are left
                        // untouched.
                        if (list.Count == 0)
                        {
                            return;
                        }
                        FileHelper.CheckOrCreateDirectory(baseDir + "\\kemaimsg");

                        var sb = new System.Text.StringBuilder();
                        sb.AppendLine(@"<?xml version=""1.0""?>");
                        sb.AppendLine(@"<Databases xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" Enable=""true"">");
                        sb.AppendLine(@"<ClientType>1-" + CustConfigHelper.Rolled + "</ClientType>");
                        foreach (var ccm in list)
                        {
                            // Null entries are skipped, and each branch adds one Database element.
                            if (ccm != null)
                            {
                                foreach (var ccb in ccm.CustConfigBrs)
                                {
                                    // Escape keeps quotes and angle brackets inside a connection
                                    // string from breaking the attribute value.
                                    sb.AppendLine(@"<Database ConnectionString=""" + System.Security.SecurityElement.Escape(ccb.SqlConStr) + @""" Provider=""SqlServer"" />");
                                }
                            }
                        }
                        sb.AppendLine("</Databases>");
                        FileHelper.WriteFile(baseDir + "\\kemaimsg\\db.xml", sb.ToString());
                        //安装服务
                        if (!ProcessHelper.IsWinServiceInstalled(serviceName))
                        {
                            // Install and start are each skipped when already done, so repeated
                            // launches only rewrite db.xml.
                            ProcessHelper.InstallWinServiceNT(baseDir + "\\km.collect.plugins.exe");
                        }
                        if (!ProcessHelper.IsWinServiceRuning(serviceName))
                        {
                            ProcessHelper.StartWinServiceNT(serviceName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SysLogHelper.Error(null, ex);
                }
            });
        }
    }
}
