/*
 * Fills cashier rows for one branch into a customer's database file; only a full build exists, and
 * no download stamp is written afterwards.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.CashierDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Cashier
{
    public class CashierBI
    {
        public static CashierBI Create()
        {
            return new CashierBI();
        }

        public void WholeConstruct(string CustId, string DBPath,string BranchNo)
        {
            // The fixed "-1" takes the place that a stored row version would fill in other
            // builders' incremental path.
            Construct(CustId, DBPath, BranchNo,"-1");
        }

        private void Construct(string CustId,string DBPath,string BranchNo,string RowVersion)
        {
            AbsCashierDI.Create(CustId).InitCashier(DBPath,RowVersion,BranchNo);
        }

        
    }
}
