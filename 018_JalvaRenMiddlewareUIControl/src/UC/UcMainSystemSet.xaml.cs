/*
 * Backs the system management panel: binds a MainSystemSetViewModel and manages start-on-boot
 * settings. Start-on-boot is kept in two places: a value named "JcShutdown" plus the rolled id
 * under HKLM\Software\Microsoft\Windows\CurrentVersion\Run, and an "OpenStartPath" text file next
 * to the executable holding "true" or "false". The service checkbox controls both the auto-start
 * entry and the installation of a Windows service named after the rolled id, using batch files in
 * the Service folder. Registry work runs inside try blocks that only log failures, so the UI state
 * can differ from what was actually written.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCView;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcMainSystemSet.xaml 的交互逻辑
    /// </summary>
    public partial class UcMainSystemSet : System.Windows.Controls.UserControl
    {
        private BaseViewModel _viewModel;
        /// <summary>
        /// Flag file written by SetOpenStartStatus and read by GetOpenStartStatus; it lives in the
        /// application base directory.
        /// </summary>
        private string _openStartPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenStartPath");

        public UcMainSystemSet()
        {
            this.InitializeComponent();
            Init();
        }
        #region Init
        private void Init()
        {
            _viewModel = new MainSystemSetViewModel();
            this.mainGrid.DataContext = _viewModel;
            // Without a rolled id, both the Run-key cleanup and the service checkbox
            // initialisation are skipped.
            var rolled = ProcessHelper.GetRolled();
            if (!string.IsNullOrEmpty(rolled))
            {
                try
                {
                    string strPath = System.Windows.Forms.Application.ExecutablePath;

                    RegistryKey myReg = Registry.LocalMachine;

                    RegistryKey runReg = myReg.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

                    //先清所有老的注册表启动信息
                    foreach (var name in runReg.GetValueNames())
                    {
                        // Compared case-insensitively against the running executable's path. Every
                        // Run entry that points at this executable is removed, except the one
                        // named for the current rolled id; for rolled "A", only "JcShutdown" + "A"
                        // is kept.
                        if (runReg.GetValue(name)?.ToString()?.ToLower() == strPath.ToLower())
                        {
                            if (name != "JcShutdown" + rolled)
                            {
                                runReg.DeleteValue(name, false);
                            }
                        }
                    }

                    runReg.Close();
                    myReg.Close();
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "处理老启动设置异常!", ex);
                }

                //检测这个服务是否已安装
                if (ProcessHelper.IsWinServiceInstalled("JalvaRen.Middleware.WinService-" + rolled))
                {
                    chbStartService.IsChecked = true;
                }
                else
                {
                    chbStartService.IsChecked = false;
                }
            }
        }

        #endregion

        #region 系统设置

        private void systemSetBtn_Click(object sender, RoutedEventArgs e)
        {
            WinSystemSet winSystemSet = new WinSystemSet(true);
            winSystemSet.Closed += WinSystemSet_Closed;
            winSystemSet.ShowInTaskbar = false;
            winSystemSet.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            winSystemSet.Owner = System.Windows.Application.Current.MainWindow;
            // ShowDialog blocks until the window closes, and the Closed handler runs before this
            // call returns.
            winSystemSet.ShowDialog();


        }
        private void WinSystemSet_Closed(object sender, EventArgs e)
        {
            // When the settings dialog closes, the ShopInfoPartUpdateFinish handlers are removed
            // from the shared event dispatcher.
            GoalSingleEventDispatcher.EventDispatcher.UnRegistEvent(SystemTurnIdHelper.ShopInfoPartUpdateFinish);
        }
        #endregion


        private void cbStartOpen_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The flag file is written before the registry; if the HKLM write then fails, the
                // file still says "true" and the error is only logged.
                SetOpenStartStatus(true);
                string strPath = System.Windows.Forms.Application.ExecutablePath;

                RegistryKey myReg = Registry.LocalMachine;

                RegistryKey runReg = myReg.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

                // When GetRolled returns null or empty, the value name is just "JcShutdown".
                runReg.SetValue(@"JcShutdown" + ProcessHelper.GetRolled(), strPath);

                runReg.Close();
                myReg.Close();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "勾选自动启动异常!", ex);
            }
        }

        private void cbStartOpen_Unchecked(object sender, RoutedEventArgs e)
        {
            try
            {
                SetOpenStartStatus(false);
                RegistryKey myReg = Registry.LocalMachine;

                RegistryKey runReg = myReg.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run");

                // The false argument means a missing value does not throw.
                runReg.DeleteValue(@"JcShutdown" + ProcessHelper.GetRolled(), false);

                runReg.Close();
                myReg.Close();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "取消自动启动异常!", ex);
            }
        }

        /// <summary>
        /// FileMode.Create replaces any existing content, so the file always holds a single "true"
        /// or "false" line.
        /// </summary>
        private void SetOpenStartStatus(bool isCheck)
        {
            using (FileStream fsWrite = new FileStream(_openStartPath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(fsWrite))
                {
                    writer.WriteLine(isCheck ? "true" : "false");

                }
            }
        }

        private bool GetOpenStartStatus()
        {
            bool isStart = false;
            try
            {
                if (File.Exists(_openStartPath))
                {
                    using (FileStream fsWrite = new FileStream(_openStartPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        using (StreamReader writer = new StreamReader(fsWrite))
                        {
                            // StartsWith accepts the trailing newline written by
                            // SetOpenStartStatus; a missing file, any other content or a read
                            // error gives false.
                            if (writer.ReadToEnd().StartsWith("true"))
                            {
                                isStart = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取开机启动状态", ex);
            }
            return isStart;
        }

        private bool IsExists()
        {
            return File.Exists(_openStartPath);
        }

        private void chbStartService_Checked(object sender, RoutedEventArgs e)
        {
            // The auto-start entry is written first, before the rolled id is checked, so it is set
            // even when the method returns early below.
            cbStartOpen_Checked(sender, e);

            var rolled = ProcessHelper.GetRolled();
            if (string.IsNullOrEmpty(rolled))
            {
                lblMsg.Content = "未检测到商户的rolled配制";
                return;
            }
            //检测这个服务是否已安装
            if (!ProcessHelper.IsWinServiceInstalled("JalvaRen.Middleware.WinService-" + rolled))
            {
                // The checkbox is disabled while the install batch runs and re-enabled afterwards;
                // nothing is run if the service is already installed.
                chbStartService.IsEnabled = false;
                lblMsg.Content = "安装服务...";
                ProcessHelper.RunBat(AppDomain.CurrentDomain.BaseDirectory + "Service\\WinServiceInstall.bat");
                lblMsg.Content = "服务安装并开启完成";
                chbStartService.IsEnabled = true;
            }
        }

        private void chbStartService_Unchecked(object sender, RoutedEventArgs e)
        {
            // Mirrors the checked handler: the auto-start entry and flag are cleared first, then
            // the service is uninstalled only if it is currently installed.
            cbStartOpen_Unchecked(sender, e);

            var rolled = ProcessHelper.GetRolled();
            if (string.IsNullOrEmpty(rolled))
            {
                lblMsg.Content = "未检测到商户的rolled配制";
                return;
            }
            //检测这个服务是否已安装
            if (ProcessHelper.IsWinServiceInstalled("JalvaRen.Middleware.WinService-" + rolled))
            {
                chbStartService.IsEnabled = false;
                lblMsg.Content = "卸载服务...";
                ProcessHelper.RunBat(AppDomain.CurrentDomain.BaseDirectory + "Service\\WinServiceDel.bat");
                lblMsg.Content = "卸载服务完成";
                chbStartService.IsEnabled = true;
            }
        }
    }
}
