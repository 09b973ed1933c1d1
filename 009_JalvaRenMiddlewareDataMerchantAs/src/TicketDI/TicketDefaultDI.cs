/*
 * Supplies the default database helper to AbsTicketDI; this part of the partial class only
 * overrides GetDBHelper.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.TicketDI
{
    public partial class TicketDefaultDI : AbsTicketDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }
}
