/*
 * Fills special price rows for one branch into a customer's database file. It takes no row version
 * and writes no download stamp, so WholeConstruct and Construct do the same work.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.SpecPrice;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.SpecPrice
{
    public class SpecPriceBI
    {
        public static SpecPriceBI Create()
        {
            return new SpecPriceBI();
        }

        public void WholeConstruct(string CustId, string DBPath, string BranchNo)
        {
            Construct(CustId, DBPath, BranchNo);
        }

        public void Construct(string CustId, string DBPath, string BranchNo)
        {
            AbsSpecPriceDI.Create(CustId).InitSpecPrice(DBPath, BranchNo);
        }
    }
}
