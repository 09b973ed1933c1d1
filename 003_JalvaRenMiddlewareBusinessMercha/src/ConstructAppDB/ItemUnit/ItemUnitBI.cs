/*
 * Fills item unit rows into a customer's database file, either in full or from the row version
 * stored under "itemunit" in that file, and then writes the "itemunit" download stamp.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemUnit
{
    public class ItemUnitBI
    {
       

        public static ItemUnitBI Create()
        {
            return new ItemUnitBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath, "-1");
        }

        public void IncrementConstruct(string CustId, string DBPath)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itemunit");
            // The increment starts from the version recorded in this file, so separate files can
            // be at different points.
            Construct(CustId, DBPath,  rowVersion);
        }

        public void Construct(string CustId, string DBPath, string RowVersion)
        {
            AbsItemDI.Create(CustId).InitItemUnitList(DBPath, RowVersion);
            // Runs after InitItemUnitList returns, so a failed fill keeps the earlier stamp; a
            // null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itemunit")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "itemunit");
        }
    }
}
