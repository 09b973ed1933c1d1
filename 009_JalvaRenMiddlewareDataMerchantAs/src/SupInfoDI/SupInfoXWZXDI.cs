/*
 * Supplier variant for product code 15. Each GetDBHelper call builds its helper from a connection
 * string that MELROVANConnHelper resolves for CustId.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI
{
    public class SupInfoXWZXDI : AbsSupInfoDI
    {
        public string CustId { get; set; }
        public SupInfoXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
