/*
 * Provides the main window, which mostly lives in the system tray. The constructor binds a view
 * model, appends the version to the title and subscribes to a close-notice service. It also
 * registers ReStartApp under the settings-finished event id and builds the tray icon. Closing the
 * window only hides it. The tray icon and its show/exit menu toggle visibility through SetFormVis,
 * and the icon's visibility is kept the opposite of the window's. Exit and reconfigure first
 * remove a related Windows service by batch file and kill other copies. Exit then shuts down,
 * while reconfigure deletes settings and relaunches the exe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Update.UpdateSql.UpdateHelper;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.Form.CallBack;
using JalvaRen.Middleware.UI.Control.UCView;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 菜单
        #region MyRegion

        /// <summary>
        /// Created in InitialTray from the constructor; hidden and disposed by the close-notice
        /// handler and by the Closed handler.
        /// </summary>
        private System.Windows.Forms.NotifyIcon _notifyIcon;
        /// <summary>
        /// Its text switches between show and hide in SetFormVis and OnClosing to match the
        /// window's current state.
        /// </summary>
        private System.Windows.Forms.MenuItem _openStatusMenu;
        private System.Windows.Forms.MenuItem _closeStatusMenu;

        #endregion 
        private bool _cencelClosing = true;
        /// <summary>
        /// appSettings key names used by SetCloseType and GetCloseType; the stored values are "1"
        /// or "0".
        /// </summary>
        private string CloseType_IsNotNotice = "CloseType_IsNotNotice";
        private string CloseType_IsClose = "CloseType_IsClose";

        #endregion
        public MainWindow()
        {
            InitializeComponent();
            InitDataContext();
            // Builds "title version" with blanks replaced by empty strings, e.g. title "Main" and
            // version "1.2" give "Main 1.2", while no version gives "Main " with a trailing space.
            this.Title = string.Format("{0} {1}", string.IsNullOrWhiteSpace(this.Title) ? "" : this.Title, string.IsNullOrWhiteSpace(VersionHelper.Current?.GetVersion()?.VersionCode) ? "" : VersionHelper.Current?.GetVersion()?.VersionCode);

            // The handler is attached before Start is called, so the service has a listener from
            // the moment it begins.
            CloseNoticeService.Current.NoticeEvent += Current_NoticeEvent;
            CloseNoticeService.Current.Start();
            this.Closed += MainWindow_Closed;

            //注册事件 启动重启客户端
            EventTurnMethod method = new EventTurnMethod(new Action(ReStartApp), null, true, null, null);
            // When the settings-finished id is dispatched, the registered method runs ReStartApp,
            // which relaunches the exe.
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() {
                 new EventDispatchItem(SystemTurnIdHelper.SystemSetByFinishId,new List<EventTurnMethod>(){
                      method
                 })
            });

            LogWriter.Current.WriteText(AllowLogType.Debug, "MainWindow Title", this.Title);
            // The tray is built after the title is set; the tray menu's show item and the icon are
            // used by the close and visibility handlers from then on.
            InitialTray();
            Menu.Opened += Menu_Opened;
        }

        #region 视图
        /// <summary>
        /// 视图对象
        /// </summary>
        public MainWindowViewModel ViewModel { get; set; }


        /// <summary>
        /// 初始化数据绑定
        /// </summary>
        public void InitDataContext()
        {
            // Only mainGrid receives the view model, not the window; Menu_Opened relies on this by
            // casting mainGrid.DataContext back to MainWindowViewModel.
            this.ViewModel = new MainWindowViewModel();
            mainGrid.DataContext = this.ViewModel;
        }
        #endregion

        #region 事件业务处理

        private void Current_NoticeEvent()
        {
            // Invoke moves the tray disposal and close onto the UI thread, so the notice may be
            // raised from any thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                _notifyIcon.Visible = false;
                _notifyIcon.Dispose();
                MutexCloseHelper.Current.Close(this);
            }));
        }

        private void MainWindow_Closed(object sender, EventArgs e)
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }

        private void menuButton_Click(object sender, RoutedEventArgs e)
        {
            Menu.IsOpen = true;
        }

        private void ReStartApp()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The path is built before shutdown from the base directory and the running
                // module's file name, so the relaunch starts the same exe.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName);
                MutexCloseHelper.Current.Close(this);
                System.Windows.Application.Current.Shutdown();
                // Shutdown only requests the exit and does not end the process inside this
                // callback, so the new instance is still started here.
                System.Diagnostics.Process.Start(path);
            }));
        }
        #endregion

        #region 界面处理交互
        private void Grid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove must be called while the left mouse button is down, which this event
            // guarantees, letting the window be moved by its grid.
            this.DragMove();
        }

        private void minBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            // The close button hides the window to the tray through the same toggle as the tray's
            // show item, rather than closing it.
            SetFormVis();
        }
        #endregion

        #region 菜单
        #region MyRegion


        /// <summary>
        /// 初始化托盘
        /// </summary>
        private void InitialTray()
        {
            try
            {
                _notifyIcon = new System.Windows.Forms.NotifyIcon();
                _notifyIcon.BalloonTipText = "程序开始运行";
                // The client code comes from the loaded settings; if any link in that chain is
                // null, the tooltip shows only the prefix.
                _notifyIcon.Text = "云商助手" + SystemSetConfigHelper.Current.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode;
                // The tray icon reuses the icon associated with the running executable file.
                _notifyIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

                _notifyIcon.Visible = true;
                // The balloon is requested for 2000 ms; Windows decides how long it actually stays
                // on screen.
                _notifyIcon.ShowBalloonTip(2000);
                _notifyIcon.MouseClick += notifyIcon_MouseClick;
                _openStatusMenu = new System.Windows.Forms.MenuItem("显示");
                _openStatusMenu.Click += openStatusMenu_Click;

                _closeStatusMenu = new System.Windows.Forms.MenuItem("退出");
                _closeStatusMenu.Click += _closeStatusMenu_Click;

                System.Windows.Forms.MenuItem[] items = new System.Windows.Forms.MenuItem[] { _openStatusMenu, _closeStatusMenu };
                // The tray menu holds just two items: the show/hide toggle and exit.
                _notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(items);




            }
            catch (Exception ex)
            {
                // A failure is logged at debug level only, and the constructor carries on.
                LogWriter.Current.WriteEx(AllowLogType.Debug, "InitialTray", ex);
            }
        }




        private void _closeStatusMenu_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms the exit prompt.
            if (MsgAlertBox.Confirm2("提示", "确认退出云商助手?", true))
            {
                try
                {
                    // An empty or null value skips service removal; otherwise the service name is
                    // built from it, e.g. "A" gives "JalvaRen.Middleware.WinService-A".
                    string rolled = ProcessHelper.GetRolled();
                    if (!string.IsNullOrEmpty(rolled))
                    {
                        var serviceServerName = "JalvaRen.Middleware.WinService-" + rolled;
                        if (ProcessHelper.IsWinServiceInstalled(serviceServerName))
                        {
                            var dirPath = AppDomain.CurrentDomain.BaseDirectory + @"Service\WinServiceDel.bat";
                            ProcessHelper.RunBat(dirPath);
                            // After the batch file is run, a fixed two-second wait comes before
                            // other instances of this exe are killed.
                            Thread.Sleep(2000);
                            ProcessHelper.TryKillCurOtherExeProcess();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors while removing the service are only logged; the kill and shutdown
                    // below still run.
                    LogWriter.Current.WriteEx(AllowLogType.Debug, "服务关闭异常!", ex);
                }

                // All exe processes are killed before this application's own Shutdown is
                // requested.
                ProcessHelper.KillProcessAllExe();
                System.Windows.Application.Current.Shutdown();
            }
        }

        private void openStatusMenu_Click(object sender, EventArgs e)
        {
            SetFormVis();
        }

        private void notifyIcon_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.Activate();
                SetFormVis();
            }
        }

        /// <summary>
        /// 显示或关闭窗体
        /// </summary>
        private void SetFormVis()
        {
            // Invoke lets the toggle run on the UI thread whichever thread calls it.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Only Hidden and Visible are handled, so a Collapsed window is left as it is.
                // Showing the window hides the tray icon and relabels the menu item as hide;
                // hiding does the reverse.
                if (this.Visibility == Visibility.Hidden)
                {
                    this.Visibility = Visibility.Visible;
                    _openStatusMenu.Text = "隐藏";
                    _notifyIcon.Visible = false;
                }
                else if (this.Visibility == Visibility.Visible)
                {
                    this.Visibility = Visibility.Hidden;
                    _openStatusMenu.Text = "显示";
                    _notifyIcon.Visible = true;
                    this.Activate();
                }
            }));

        }



        /// <summary>
        /// 设置关闭类型
        /// </summary>
        /// <param name="isClose"></param>
        private void SetCloseType(bool isNotNotice, bool isClose)
        {
            // Opens the exe's own config file and adds each key if absent or overwrites it if
            // present. It then saves only the modified parts and refreshes the section.
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                if (!IsExistsAppset(config, CloseType_IsNotNotice))
                {
                    config.AppSettings.Settings.Add(CloseType_IsNotNotice, isNotNotice ? "1" : "0");
                }
                else
                {
                    config.AppSettings.Settings[CloseType_IsNotNotice].Value = isNotNotice ? "1" : "0";
                }

                if (!IsExistsAppset(config, CloseType_IsClose))
                {
                    config.AppSettings.Settings.Add(CloseType_IsClose, isClose ? "1" : "0");
                }
                else
                {
                    config.AppSettings.Settings[CloseType_IsClose].Value = isClose ? "1" : "0";
                }

                config.Save(ConfigurationSaveMode.Modified);
                // Without the refresh, GetCloseType would keep reading the appSettings values
                // cached before the save.
                ConfigurationManager.RefreshSection("appSettings");
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Debug, "设置关闭类型异常!", ex);
            }
        }

        private bool IsExistsAppset(Configuration config, string key)
        {
            bool flag = false;
            // A linear scan of AllKeys using string ==, so the key match is ordinal and
            // case-sensitive.
            foreach (string appkey in config.AppSettings.Settings.AllKeys)
            {
                if (appkey == key)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 获取关闭类型
        /// </summary>
        /// <param name="isClose"></param>
        /// <returns></returns>
        private bool GetCloseType(ref bool isNotNotice, ref bool isClose)
        {
            bool flag = false;
            try
            {
                string ison = ConfigurationManager.AppSettings[CloseType_IsNotNotice];
                // A missing value or "0" reads as false; any other value, not only "1", reads as
                // true.
                isNotNotice = ison == "0" || ison == null ? false : true;

                ison = ConfigurationManager.AppSettings[CloseType_IsClose];
                isClose = ison == "0" || ison == null ? false : true;
                // Returns true whenever reading does not throw, even when both keys are missing
                // and both flags come back false.
                flag = true;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取关闭类型异常!", ex);
            }
            return flag;
        }

        private void Menu_Opened(object sender, EventArgs e)
        {
            // A throwaway view model only queries the script version. The text is written to the
            // instance bound to mainGrid, e.g. version 3 shows "检测脚本版本(3)".
            MainWindowViewModel viewModel = new MainWindowViewModel();
            string sqlVersion = viewModel.GetSqlVersion();
            ((MainWindowViewModel)mainGrid.DataContext).SqlVerionText = $"检测脚本版本({sqlVersion})";
        }

        #endregion

        //修改升级设置
        private void update_Click(object sender, RoutedEventArgs e)
        {
            Window win = new UpgradeSetForm();
            // ShowDialog blocks until the form closes; setting the owner ties the dialog to the
            // application's main window.
            win.Owner = System.Windows.Application.Current.MainWindow;
            win.ShowDialog();
        }
        private void updateSql_Click(object sender, RoutedEventArgs e)
        {
            // Starts a SQL script update tagged as triggered from the menu.
            AbsUpdate.Create(new SqlUpdateCom(), UpdateSoruce.Menu).BeginUpdateSql();
        }
        //上报日志
        private void uploadLog_Click(object sender, RoutedEventArgs e)
        {
            Window win = new LogUploadMsgAlert();
            win.Owner = System.Windows.Application.Current.MainWindow;
            win.ShowDialog();
        }

        //重置配置
        private void reconfig_Click(object sender, RoutedEventArgs e)
        {
            // After confirmation, the related service is removed as in the exit path, with an
            // extra notice while uninstalling. Then DelectDir runs and the exe is restarted.
            if (MsgAlertBox.Confirm("提示", "是否重新配置云商助手"))
            {
                try
                {
                    string rolled = ProcessHelper.GetRolled();
                    if (!string.IsNullOrEmpty(rolled))
                    {
                        var serviceServerName = "JalvaRen.Middleware.WinService-" + rolled;
                        if (ProcessHelper.IsWinServiceInstalled(serviceServerName))
                        {
                            var dirPath = AppDomain.CurrentDomain.BaseDirectory + @"Service\WinServiceDel.bat";
                            ProcessHelper.RunBat(dirPath);
                            // The notice comes between running the batch file and the two-second
                            // wait, so the wait starts only after the notice call returns.
                            MsgAlertBox.Alert("提示", "正在卸载服务");
                            Thread.Sleep(2000);
                            ProcessHelper.TryKillCurOtherExeProcess();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "服务关闭异常!", ex);
                }
                SystemSetConfigHelper.Current.DelectDir();
                ReStartApp();
            }
        }
        #endregion

        protected override void OnClosing(CancelEventArgs e)
        {
            // Every close request is cancelled here, so the window is never closed this way. A
            // visible window is hidden to the tray instead, and the real exit goes through
            // Application.Shutdown.
            e.Cancel = true;

            {
                if (this.Visibility == Visibility.Visible)
                {
                    this.Visibility = Visibility.Hidden;
                    _openStatusMenu.Text = "显示";
                    _notifyIcon.Visible = true;
                    this.Activate();
                }
            }
        }
    }
}
