namespace JalvaRen.Middleware.Update.Upgrade
{
    public enum UpgradeType
    {
        MainStartUp = 1,

        MenuStartUp=2,

        TimerStartUp=3
    }
}
