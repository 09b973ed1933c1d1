 /*
  * Base view model that holds product code fields; each subclass must implement SetConfig.
  */
 namespace JalvaRen.Middleware.Common.Imp.Base
{

    public abstract class ConfigItemViewModel : BaseViewModel
    {
        public abstract void SetConfig();

        public string ProductCode { get; set; }
        public string ProductCodeExt { get; set; }
    }
}
