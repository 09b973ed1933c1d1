/*
 * Fills customer rows into a customer's database file, either in full or from the file's stored
 * row version, and then writes the download stamp into that file.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.Customer
{
    public class CustomerBI
    {
       public static CustomerBI Create()
        {
            return new CustomerBI();
        }


        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath,"-1");
        }

        public void IncrementConstruct(string CustId, string DBPath)
        {
            // Row versions and stamps for this data live under the key "client", not "customer";
            // the read here and the writes in Construct must use the same key.
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "client");
            Construct(CustId, DBPath, rowVersion);
        }

        private void Construct(string CustId, string DBPath,string RowVersion)
        {
            AbsCustomerDI.Create(CustId).InitCustomerList(DBPath, RowVersion);
            // The stamp is updated only after InitCustomerList returns, so a throwing fill leaves
            // the earlier stamp in the file.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("client")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "client");
        }
    }
}
