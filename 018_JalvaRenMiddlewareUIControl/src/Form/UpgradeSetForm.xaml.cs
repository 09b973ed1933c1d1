/*
 * Lets the user turn automatic upgrade off or on. The checkbox is loaded from
 * CommUpgrade.IsCloseUpgrade, and on save the choice is written to a cache file and copied back to
 * that shared field.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Update.Upgrade;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 升级设置(托盘菜单)：关闭自动升级时Config/CloseChoose.cache写"1"，否则写"0"；
    /// CommUpgrade.IsCloseUpgrade同时更新，启动时据此跳过版本升级
    /// </summary>
    public partial class UpgradeSetForm : Window
    {
        private const string CloseChooseFile = "Config/CloseChoose.cache";

        public UpgradeSetForm()
        {
            InitializeComponent();
            // Only the exact string "1" checks the box; null, "0" or any other value shows
            // automatic upgrade as on.
            cbCloseUpgrade.IsChecked = CommUpgrade.IsCloseUpgrade == "1";
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string value = cbCloseUpgrade.IsChecked == true ? "1" : "0";
                // The file is written before the static field changes, so if the write throws, the
                // in-memory setting stays as it was and the window stays open with an error.
                FileHelper.WriteFile(FileHelper.GetCurrentPath(CloseChooseFile), value);
                CommUpgrade.IsCloseUpgrade = value;
                Close();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "保存升级设置异常!", ex);
                MsgAlertBox.Alert("提示", "保存升级设置失败:" + ex.Message);
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
