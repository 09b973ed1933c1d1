/*
 * Points receiving data access at a database for one customer, building each helper from a
 * connection string looked up by the CustId given to the constructor.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.ReceivingDI
{
    public class ReceivingXWZXDI : AbsReceivingDI
    {
        public string CustId { get; set; }


        public ReceivingXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }

        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
