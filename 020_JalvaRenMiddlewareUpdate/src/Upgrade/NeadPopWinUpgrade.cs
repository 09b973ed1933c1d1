/*
 * Shows the new-version alert on the UI thread and, when the user accepts, launches the updater
 * through StartUpdateProcess. Subclasses only pick the alert's mode by overriding GetModelType,
 * which runs just before the dialog opens.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using System;
using System.Windows;

namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// 用于需要弹出弹框提醒的方式升级类型
    /// </summary>
    public class NeadPopWinUpgrade : NeadUpgrade
    {
        public override bool BeginUpgrade(UpgradeType type)
        {
            bool res = false;
            // Dispatcher.Invoke runs synchronously, so res has been set when the method returns
            // it.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {

                WinMsgAlertEx alert = new WinMsgAlertEx("提示", "当前有新版本:[" + VersionCode + "]，是否进行更新", true);
                // 1 means a standalone dialog centred on screen with a taskbar entry, and 2 means
                // a dialog owned by the main window. MenuStartUp gives 2, TimerStartUp gives 2
                // only while the main window is active, and every other trigger keeps 1.
                var curType = 1;
                if (type == UpgradeType.MenuStartUp)
                {
                    curType = 2;
                }
                else if (type == UpgradeType.TimerStartUp)
                {
                    //主窗体是激活的才是主窗口
                    if (Application.Current.MainWindow.IsActive)
                    {
                        curType = 2;
                    }
                    alert.IsNoNeedTimerForBtn = true;
                }
                if (curType == 1)
                {
                    alert.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    alert.ShowInTaskbar = true;
                    alert.Title = "提示";
                }
                else
                {
                    alert.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    alert.Owner = Application.Current.MainWindow;
                }
                GetModelType(alert);
                alert.ShowDialog();
                // Only an accepted dialog starts the updater; the return value reports that
                // choice.
                if (alert.ResVal)
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("alert.ResVal CommUpgrade，BeginUpgrade"));

                    //要更新程序则开启Update.Exe
                    StartUpdateProcess();
                    res = true;
                }
                else
                {
                    res = false;
                }

            }));
            return res;
        }

        public virtual void GetModelType(WinMsgAlertEx alert)
        {

        }
    }
}
