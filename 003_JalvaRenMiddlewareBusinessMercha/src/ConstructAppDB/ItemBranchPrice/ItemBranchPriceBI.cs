/*
 * Builds branch-scoped item price rows in a customer's database file page by page, and then writes
 * the "itemprice" stamp. Each InitWarehouseItemPriceList call reads up to 10000 rows for BranchNo,
 * starting after the given item-no, sub-no and branch keys, and returns a three-key tuple to
 * resume from, or null when done.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemBranchPrice
{
    public class ItemBranchPriceBI
    {
        public static ItemBranchPriceBI Create()
        {
            return new ItemBranchPriceBI();
        }

        public void WholeConstruct(string CustId, string DBPath, string BranchNo)
        {
            // Full build: "-1" fills RowVersion and all three resume keys.
            Construct(CustId, DBPath, BranchNo, "-1","-1","-1","-1");
        }

        public void IncrementConstruct(string CustId, string DBPath, string BranchNo)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itemprice");
            Construct(CustId, DBPath, BranchNo, rowVersion,"-1","-1","-1");
        }

        public void Construct(string CustId, string DBPath,string BranchNo, string RowVersion,string ItemNo,string ItemSubNo,string BranchNod)
        {
            // The first page starts from the keys passed in. After that, each non-null tuple
            // drives the next call.
            Tuple<string, string, string> tuple = AbsItemDI.Create(CustId).InitWarehouseItemPriceList(DBPath, RowVersion, BranchNo, 10000,ItemNo,ItemSubNo,BranchNod);

            while (tuple!=null)
            {
                // Writes one Pda log line for each continued page, so a build that makes N calls
                // logs N-1 lines.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   ItemBranchPriceBI  :", "ItemBranchPriceBI ex:itemNo:" + tuple.Item1 + ",itemSubno:" + tuple.Item2 + ",branchNod:" + tuple.Item3);
                // The continuation keys go in the order Item1, Item3, Item2 into the item-no,
                // sub-no and branch positions; this order must match what
                // InitWarehouseItemPriceList puts in its tuple.
                tuple=AbsItemDI.Create(CustId).InitWarehouseItemPriceList(DBPath, RowVersion, BranchNo, 10000, tuple.Item1, tuple.Item3, tuple.Item2);
            }

            // The stamp is written only after the loop ends on null, so an exception part-way
            // through leaves the earlier stamp.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itemprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "itemprice");
        }
    }
}
