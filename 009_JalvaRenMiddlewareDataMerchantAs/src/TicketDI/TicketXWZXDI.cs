/*
 * Ticket variant that, on every GetDBHelper call, builds its helper from a connection string that
 * MELROVANConnHelper resolves for CustId.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.TicketDI
{
    public class TicketXWZXDI : AbsTicketDI
    {
        public string CustId { get; set; }
        public TicketXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
