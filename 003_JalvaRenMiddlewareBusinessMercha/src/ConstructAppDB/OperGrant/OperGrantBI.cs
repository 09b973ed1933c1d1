/*
 * Fills operator grant rows for one branch into a customer's database file. There is no row
 * version and no stamp, so each call is a full build.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.OperGrant
{
    public class OperGrantBI
    {

        public static OperGrantBI Create()
        {
            return new OperGrantBI();
        }


        public void WholeConstruct(string CustId, string DBPath, string BranchNo)
        {
            AbsOperatorDI.Create(CustId).InitOperGrant(DBPath, BranchNo);
        }
    }
}
