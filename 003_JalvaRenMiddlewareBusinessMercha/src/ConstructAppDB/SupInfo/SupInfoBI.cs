/*
 * Fills supplier rows into a customer's database file; only a full build exists. It then writes
 * the download stamp kept under the key "supcust".
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SupInfoDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.SupInfo
{
    public class SupInfoBI
    {
        public static SupInfoBI Create()
        {
            return new SupInfoBI();
        }


        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath, "-1");
        }

        public void Construct(string CustId, string DBPath, string RowVersion)
        {
            AbsSupInfoDI.Create(CustId).InitSupInfo(DBPath, RowVersion);
            // The stamp is written after InitSupInfo returns, so a failed fill leaves the earlier
            // stamp.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("supcust")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "supcust");
        }
    }
}
