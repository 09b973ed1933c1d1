/*
 * Shows the script update window for a given download URL on the UI thread, modally, and attaches
 * it to the main window when that window is visible.
 */
using JalvaRen.Middleware.Update.UpdateSql;
using System;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.Form.CallBack
{
    /// <summary>
    /// 脚本更新(菜单方式)确认后打开的窗体：SQLUpdateForm按下载地址下载、解压并执行脚本包
    /// </summary>
    public class SqlUpdateCom : IUpdateWin
    {
        public override void OpenWin(string DownloadUrl)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                SQLUpdateForm form = new SQLUpdateForm()
                {
                    DownLoadUrl = DownloadUrl,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                // Owner is set only when a visible main window exists; otherwise the form stays
                // centred on the screen.
                if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
                {
                    form.Owner = Application.Current.MainWindow;
                    form.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
                // ShowDialog blocks inside Dispatcher.Invoke, so the thread that called OpenWin
                // waits until the update window closes.
                form.ShowDialog();
            }));
        }
    }
}
