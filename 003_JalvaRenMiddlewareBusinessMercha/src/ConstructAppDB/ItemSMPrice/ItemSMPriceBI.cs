/*
 * Fills branch-scoped item SM price rows into a customer's database file, either in full or from
 * the row version stored under "itemsmprice" in that file, and then writes the "itemsmprice"
 * download stamp.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemSMPrice
{
    public class ItemSMPriceBI
    {
        public static ItemSMPriceBI Create()
        {
            return new ItemSMPriceBI();
        }
        public void WholeConstruct(string CustId, string DBPath,string BranchNo)
        {
            Construct(CustId, DBPath, BranchNo,"-1");
        }
        public void IncrementConstruct(string CustId, string DBPath, string BranchNo)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itemsmprice");
            // Construct takes BranchNo before RowVersion, and InitItemSMPriceList also takes them
            // in that order, after DBPath.
            Construct(CustId, DBPath,BranchNo, rowVersion);
        }
        public void Construct(string CustId, string DBPath,string BranchNo,string RowVersion)
        {
            AbsItemDI.Create(CustId).InitItemSMPriceList(DBPath, BranchNo, RowVersion);
            // Runs after the fill, so a throwing InitItemSMPriceList leaves the previous stamp; a
            // null GetDownStamp result passes a null stamp on.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itemsmprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "itemsmprice");
        }
    }
}
