/*
 * Lists what can trigger an upgrade check; Pro has the same value 3 as TimerStartUp, so the two
 * cannot be told apart at run time.
 */
namespace JalvaRen.Middleware.Update.Upgrade
{
    public enum UpgradeType
    {
        MainStartUp = 1,

        MenuStartUp=2,

        TimerStartUp=3,

        /// <summary>
        /// 定时检查作业(AutoupdateProCheckJob)触发：与TimerStartUp是同一个值
        /// </summary>
        Pro = TimerStartUp,

        /// <summary>
        /// 云端TCP推送的升级命令(UpgradeCmdprocessor)触发
        /// </summary>
        RealTime = 4
    }
}
