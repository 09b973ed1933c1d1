/*
 * Runs the WPF application's entry point and startup sequence. Main first hooks an app-domain-wide
 * exception logger, then lets AbsStartUpType.Create pick a startup strategy from the command line
 * and runs it. BeginMain branches on the configuration status. When configured, it kills other
 * copies of the exe and runs the update and version checks, either of which can end startup early.
 * It then creates the main window and queues the background upload work. When not configured, it
 * shows the settings window instead. Two handlers log unhandled exceptions: the domain one also
 * shows a message box, and the dispatcher one marks the exception handled.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.Data.Interface;

using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Update.Upgrade;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.Form.CallBack;
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Business.PDA.Upload;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.StartUp;
using JalvaRen.Middleware.UI.Control;
using JalvaRen.Middleware.UI.Control.ErpStartUp;
using JalvaRen.Middleware.Update.Upgrade.Upgrade;
using System.Security.Permissions;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using JalvaRen.Middleware.Job.Factory;

namespace JalvaRen.Middleware
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        [STAThread]
        public static void Main(string[] args)
        {
            
            // Subscribing before the startup strategy runs means exceptions from any thread during
            // startup already reach the logger and message box.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // Create picks the ERP path when the first argument is present and is not the service
            // marker; no arguments, or the marker, give the plain exe path.
            AbsStartUpType.Create(args).StartUp();
        }

        /// <summary>
        /// 验证版本 更新 启动
        /// </summary>
        public void BeginMain()
        {
            //启动后硬编码处理一些操作
            OldUpgrade.Create().ProcessOldUpgrade();

            // A status other than the three tested here falls through both branches, and BeginMain
            // then opens no window.
            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed)
            {
                //关闭其他同应用exe进程
                ProcessHelper.TryKillCurOtherExeProcess();

                // Both upgrade objects are supplied up front; the switch below can only remove the
                // silent upgrader, and the pop-up window object stays.
                UpdateConfigParm parm = new UpdateConfigParm
                {
                    UpgradeObj = new UpgradeMain(),
                    UpgradeObjPopWin = new SysUpdate()
                };

                //更新
                if (CommUpgrade.IsCloseUpgrade == "1")
                {
                    // Only the exact string "1" turns the upgrader off; any other value, including
                    // null, leaves upgrades enabled.
                    parm.UpgradeObj = null;
                }

                // A true result means the update step has taken over, so startup returns here
                // without creating the main window or queuing background work.
                if (UpdateConfigHelper.Create(parm).BeginUpdateConfig())
                {
                    return;
                }
                else
                {
                    //在此页面使用此方法 回调无效
                    ICheckProVerWin checkProVer = new CheckProVer();
                    // Handing BeginMain to the version-check window gives that window a way to
                    // rerun this whole startup sequence.
                    checkProVer.BeginMain = this.BeginMain;
                    // True means the version check is handling things and startup stops; false
                    // falls through to creating the main window.
                    if (CheckProVerHelper.Create().CheckConfigVersion(checkProVer))
                    {
                        return;
                    }
                }

                // The window is only assigned as the application's main window here; nothing in
                // this method calls Show on it.
                Current.MainWindow = new MainWindow();

                //加载相关
                ThreadPool.QueueUserWorkItem(n =>
                {
                    // The work runs off the UI thread in a fixed order: the script uploads, then
                    // the job scheduler, then the two one-shot uploads and the auto-update check.
                    ExecuteSQL();
                    JobAdapter.StartJob();
                    OldMiddlewareSettingDataUpLoad.Instance.Upload();//旧中间件配置数据上传
                    MiddlewareVersionUpload.Instance.Upload();   //中间件配置版本号
                    AutoupdateProCheckJob.Instance.Start();
                });
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigExistsSet
                  || SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigNotExistsSet)
            {
                Current.MainWindow = new WinSystemSet(false) { WindowStartupLocation = WindowStartupLocation.CenterScreen };
                Current.MainWindow.Show();
            }
        }

        private void ExecuteSQL()
        {
            // Any exception stops the remaining upload steps and is only logged, so
            // IsInitScriptFinish is not set on that run.
            try
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "开始");
                BusinessFactory.CreateBusinessScript().DataUploadScript();//数据上传
                //此处开启3个任务 会出现开启过多任务 可能导致sqlclr失效
                //就创建单线程任务处理
                BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.IncomeAndPayMoneyDataUpload).UploadLoanData();//收付款
                // The two money uploads differ only by command enum and run one after the other on
                // this single worker thread.
                BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.IncomeAndPayMoneyStoreUpload).UploadLoanData();//收付款
                BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.FinanceDataTask).FinanceUploadLoanData();//金蝶凭证上传
                // Reached only after every upload above has returned without throwing.
                SystemSetConfigHelper.Current.IsInitScriptFinish = true;
                LogWriter.Current.WriteText(AllowLogType.Debug, "数据上传作业-InitScript", "结束");

            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "数据上传作业异常-InitScript", e);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // This handler catches exceptions raised on the UI dispatcher thread, separately from
            // the domain-level handler attached in Main.
            this.DispatcherUnhandledException += Application_DispatcherUnhandledException;
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CurrentDomain_UnhandledException", "CurrentDomain_UnhandledException，Message:,ExceptionObject:" + e.ExceptionObject.ToString());
            // The message box follows the log write for every domain-level unhandled exception,
            // whatever thread raised it.
            MessageBox.Show("我们很抱歉，当前应用程序遇到一些问题，该操作已经终止，请进行重试，如果问题继续存在，请联系管理员.", "意外的操作", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        protected override void OnExit(ExitEventArgs e)
        {
        }

        private static void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:Application_DispatcherUnhandledException", "DispatcherUnhandledExceptionEventHandler，Message:" + e.Exception.Message + ",StackTrace:" + e.Exception.StackTrace + ",Source:" + e.Exception.Source + ",Exception:" + e.Exception?.ToString());
            // Marking the exception handled keeps the application running after a UI-thread
            // failure; it is logged with no message shown to the user.
            e.Handled = true;
        }
    }
}
