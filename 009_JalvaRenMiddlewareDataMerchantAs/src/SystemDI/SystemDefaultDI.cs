/*
 * Default system-setting variant: every query uses the helper from
 * AbsHelper.CreateDefaultDBHelper.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SystemDI
{
    public class SystemDefaultDI : AbsSystemDI
    {
        public override AbsHelper GetDBHelper()
        {
            return Common.Imp.Sys.DB.AbsHelper.CreateDefaultDBHelper();
        }
    }
}
