/*
 * Fills item barcode rows into a customer's database file, either in full or from the row version
 * stored under "itembarcode" in that file, and then writes the "itembarcode" download stamp.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemBarcode
{
    public class ItemBarcodeBI
    {

        public static ItemBarcodeBI Create()
        {
            return new ItemBarcodeBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath, "-1");
        }


        public void IncrementConstruct(string CustId, string DBPath)
        {
            // Reading the version from the target file means each file is brought forward from its
            // own last state, not from a shared one.
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itembarcode");
            Construct(CustId, DBPath, rowVersion);
        }


        public void Construct(string CustId, string DBPath, string RowVersion)
        {
            AbsItemDI.Create(CustId).InitItemBarcodeList(DBPath, RowVersion);
            // Runs only after InitItemBarcodeList returns, so a failed fill leaves the old stamp;
            // a null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itembarcode")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "itembarcode");
        }
    }
}
