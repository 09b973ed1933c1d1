/*
 * Fills customer price rows into a customer's database file, either in full or from the file's own
 * stored row version, and then writes the "custprice" download stamp into that file.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.CustpriceDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.CustPrice
{
    public class CustPriceBI
    {
        public static CustPriceBI Create()
        {
            return new CustPriceBI();
        }


        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath,"-1");
        }


        public void IncrementConstruct(string CustId, string DBPath)
        {
            // The row version is read from the target file itself, so the increment starts from
            // whatever this particular file already holds.
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "custprice");
            Construct(CustId, DBPath, rowVersion);
        }

        private void Construct(string CustId, string DBPath,string RowVersion)
        {
            AbsCustpriceDI.Create(CustId).InitCustpriceList(DBPath, RowVersion);
            // Reached only after InitCustpriceList returns, so a failed fill leaves the old stamp;
            // a null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("custprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "custprice");
        }
    }
}
