/*
 * Stock data access on a per-customer database: CustId, set in the constructor, picks the
 * connection string that MELROVANConnHelper returns on each GetDBHelper call.
 */
using JalvaRen.Middleware.Common.Imp.Sys.DB;

namespace JalvaRen.Middleware.Data.MerchantAssistant.StockDI
{
    public class StockXWZXDI : AbsStockDI
    {
        public string CustId
        {
            get;
            set;
        }

        public StockXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }

        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
