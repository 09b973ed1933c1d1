/*
 * Default supplier variant: returns the default database helper and keeps every base query
 * unchanged.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI
{
    public class SupInfoDefaultDI : AbsSupInfoDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
