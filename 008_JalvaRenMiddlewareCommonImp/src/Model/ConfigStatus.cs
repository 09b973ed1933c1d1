namespace JalvaRen.Middleware.Common.Imp.Model
{
   public enum ConfigStatus
    {
        None = 0,
        NotConfigNotExistsSet = 1,
        Configed = 2,
        NotConfigExistsSet = 3,
        ConfigingFinish = 4
    }
}
