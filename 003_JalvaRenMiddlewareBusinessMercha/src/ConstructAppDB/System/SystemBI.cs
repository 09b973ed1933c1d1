/*
 * Fills the system rows of a customer's database file in one data-layer call, with no row version
 * and no download stamp.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.System
{
    public class SystemBI
    {
        public static SystemBI Create()
        {
            return new SystemBI();
        }


        public void WholeConstruct(string CustId, string DBPath)
        {
            AbsSystemDI.Create(CustId).InitSystemList(DBPath);
        }
    }
}
