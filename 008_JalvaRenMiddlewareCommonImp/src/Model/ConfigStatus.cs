namespace JalvaRen.Middleware.Common.Imp.Model
{
   /// <summary>
   /// Aliases share values with base members, so a switch cannot list both, and ToString may return
   /// either name.
   /// </summary>
   public enum ConfigStatus
    {
        None = 0,
        NotConfigNotExistsSet = 1,
        Configed = 2,
        NotConfigExistsSet = 3,
        // The setup wizard's names for the same states: a fresh install, or a branch the cloud does not know (SystemSetConfigHelper.Load, ShopInfoConfigViewModel.SetConfig)
        AddConfigWithCust = NotConfigNotExistsSet,
        // a loaded config file (SystemSetConfigHelper.Load)
        FinishConfigOk = Configed,
        // a branch the cloud already knows (ShopInfoConfigViewModel.SetConfig)
        FinishConfigFailedWithNew = NotConfigExistsSet,
        // set by the wizard's save
        FinishConfigOkForRecord = ConfigingFinish,
        /// <summary>
        /// May be declared after the alias that uses it; the alias still equals 4.
        /// </summary>
        ConfigingFinish = 4
    }
}
