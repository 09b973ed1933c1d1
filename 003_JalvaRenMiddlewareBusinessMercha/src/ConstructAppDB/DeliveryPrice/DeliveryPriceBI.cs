/*
 * Builds delivery price rows in a customer's database file page by page, and then writes the
 * "deliveryprice" stamp. InitItemDeliveryPriceList takes an item id and branch number to resume
 * from and returns the next pair, or null when finished.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.DeliveryPrice
{
    public class DeliveryPriceBI
    {
        public static DeliveryPriceBI Create()
        {
            return new DeliveryPriceBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            // The three "-1" values fill RowVersion, ItemId and BranchNo, so a full build starts
            // with no row version and no resume keys.
            Construct(CustId, DBPath, "-1", "-1","-1");
        }
        public void IncrementConstruct(string CustId, string DBPath)
        {
            string rowVersion= AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "deliveryprice");
            // The increment resumes by row version only; the item and branch keys still start at
            // "-1".
            Construct(CustId, DBPath, rowVersion,"-1","-1");
        }

        public void Construct(string CustId, string DBPath,string RowVersion,string ItemId,string BranchNo)
        {
            Tuple<string, string> tuple = AbsItemDI.Create(CustId).InitItemDeliveryPriceList(DBPath, RowVersion, ItemId, BranchNo);
            // Item1 goes back in as the item id and Item2 as the branch number; a first result of
            // null skips the loop completely.
            while (tuple != null)
            {
                tuple = AbsItemDI.Create(CustId).InitItemDeliveryPriceList(DBPath, RowVersion, tuple.Item1, tuple.Item2);
            }
            // The stamp is written only after the last page, so a failure mid-loop leaves the
            // earlier stamp.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("deliveryprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "deliveryprice");
        }
    }
}
