/*
 * Opens the product-change window on the UI thread when the product check calls OpenWin, and hands
 * it the inherited BeginMain callback.
 */
using JalvaRen.Middleware.Update.Upgrade.Upgrade;
using System;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.Form.CallBack
{
    /// <summary>
    /// 配置的产品与业务库的产品类型不一致时打开的窗体：ChangeProductForm选择正确的产品，
    /// 确认或关闭后调用BeginMain重新走主流程
    /// </summary>
    public class CheckProVer : ICheckProVerWin
    {
        public override void OpenWin()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                ChangeProductForm form = new ChangeProductForm(BeginMain)
                {
                    WindowStartupLocation = WindowStartupLocation.CenterScreen
                };
                // Show is non-modal, so OpenWin returns as soon as the window appears, before the
                // user picks a product.
                form.Show();
            }));
        }
    }
}
