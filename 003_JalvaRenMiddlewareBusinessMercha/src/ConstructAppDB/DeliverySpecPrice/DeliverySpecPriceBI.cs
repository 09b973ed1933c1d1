/*
 * Fills delivery spec price rows into a customer's database file, either in full or from the row
 * version stored under "deliveryspec" in that file, and then writes the "deliveryspec" download
 * stamp. One call to the delivery data layer does the fill.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.DeliverySpecPrice
{
    public class DeliverySpecPriceBI
    {
        public static DeliverySpecPriceBI Create()
        {
            return new DeliverySpecPriceBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId , DBPath,"-1");
        }


        public void IncrementConstruct(string CustId, string DBPath)
        {     
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "deliveryspec");
            Construct(CustId, DBPath, rowVersion);
        }

        public void Construct(string CustId, string DBPath,string RowVersion)
        {
            AbsDeliveryDI.Create(CustId).InitItemDeliverySpecPriceList(DBPath, RowVersion);
            // Runs after InitItemDeliverySpecPriceList returns, so a throwing fill leaves the
            // previous stamp; a null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("deliveryspec")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "deliveryspec");
        }
    }
}
