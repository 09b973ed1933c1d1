/*
 * Silent behaviour: ignores the trigger, starts the updater at once and always returns true.
 */
namespace JalvaRen.Middleware.Update.Upgrade
{
    /// <summary>
    /// 静默式
    /// </summary>
    public class SilenceUpgrage : NeadUpgrade
    {
        public override bool BeginUpgrade(UpgradeType type)
        {
			StartUpdateProcess();
            return true;
        }
    }
}
