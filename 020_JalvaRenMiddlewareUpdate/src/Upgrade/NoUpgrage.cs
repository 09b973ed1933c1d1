/*
 * No-update behaviour that always returns false. It stays silent for startup and timer checks, and
 * for any other trigger shows an up-to-date message owned by the main window.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
using System.Windows;

namespace JalvaRen.Middleware.Update.Upgrade
{
	/// <summary>
	/// 无更新
	/// </summary>
	public class NoUpgrage : CommUpgrade
	{
		public override bool BeginUpgrade(UpgradeType type)
		{
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CommUpgrade", string.Format("CommUpgrade，NoUpgrage"));
            bool res = false;

            // Automatic checks stay quiet; only other triggers, such as a menu request, show the
            // message.
            if (type == UpgradeType.MainStartUp|| type == UpgradeType.TimerStartUp)
            {
                return res;
            }

            System.Windows.Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                WinMsgAlertEx alert = new WinMsgAlertEx("提示", "当前版本已经是最新版本，不需要升级", true);
                alert.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                alert.Owner = Application.Current.MainWindow;

                alert.ShowDialog();
            }));
            return res;

		}
	}
}
