/*
 * Handles receiving data access with the default database helper and adds nothing else to the
 * receiving base class.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI
{
    public class ReceivingDefaultDI : AbsReceivingDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
