/*
 * Updates the stamps held in a customer's database file through the overload that takes only the
 * file path, with no table key and no stamp value passed from here.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.SystemStamp
{
    public class SystemStampBI
    {
        public static SystemStampBI Create()
        {
            return new SystemStampBI();
        }


        public void UpdateSystemStamp(string CustId, string DBPath)
        {
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath);
        }
    }
}
