/*
 * Startup entry point: fetches the applicable upgrade behaviour and runs it with the MainStartUp
 * trigger.
 */
using JalvaRen.Middleware.Business.Data.Interface;

namespace JalvaRen.Middleware.Update.Upgrade
{
	public class UpgradeMain : IUpgrade
	{
		public override bool BeginUpgrade()
		{
            CommUpgrade currentUpgrade = CommUpgrade.CreateUpgradeInstanse();
            return currentUpgrade.BeginUpgrade(UpgradeType.MainStartUp);
		}
	}
}
