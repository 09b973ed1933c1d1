/*
 * Builds item-supplier rows and their prices in a customer's database file page by page, and then
 * writes two stamps, "itemsup" and "itemsupprice". One MaPrGetItemSupListReq carries the row
 * versions, the page size of 10000 and the resume keys. InitItemSupList returns a four-key tuple,
 * or null when finished, and Construct copies that tuple back into the same request before each
 * further call. The Flag is computed once when the request is built, so every page of one build
 * sends the same value.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using System;
using System.Threading;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemSup
{
    public class ItemSupBI
    {
        public static ItemSupBI Create()
        {
            return new ItemSupBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            // A full build sends "-1" for both row versions and for every resume key.
            MaPrGetItemSupListReq req = new MaPrGetItemSupListReq()
            {
                Barcode = "-1",
                BranchNo = "-1",
                ItemId = "-1",
                QueryCount = 10000,
                SupId = "-1",
                RowVersion = "-1",
                RowersionPrice = "-1",

                Flag = this.GetFlag()
            };
            Construct(CustId, DBPath, req);
        }

        public void IncrementConstruct(string CustId, string DBPath)
        {
            // The two row versions are tracked apart, so the item-supplier rows and their prices
            // can each resume from their own point.
            string itemsupMaxRowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itemsup");
            string itemsuppriceMaxRowVersion =AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "itemsupprice");
            MaPrGetItemSupListReq req = new MaPrGetItemSupListReq()
            {
                Barcode = "-1",
                BranchNo = "-1",
                ItemId = "-1",
                QueryCount = 10000,
                SupId = "-1",
                RowVersion = itemsupMaxRowVersion,
                RowersionPrice = itemsuppriceMaxRowVersion,

                Flag = this.GetFlag()
            };
            Construct(CustId, DBPath, req);
        }


        public void Construct(string CustId, string DBPath,  MaPrGetItemSupListReq Req)
        {
            Tuple<string, string, string,string> tp= AbsItemDI.Create(CustId).InitItemSupList(DBPath, Req);

            // The request is changed in place. Item1 becomes ItemId, Item2 becomes BranchNo, Item3
            // becomes Barcode and Item4 becomes SupId, and the row versions and Flag stay as they
            // were.
            while (tp != null)
            {
                Req.Barcode = tp.Item3;
                Req.BranchNo = tp.Item2;
                Req.ItemId = tp.Item1;
                Req.SupId= tp.Item4;
                tp = AbsItemDI.Create(CustId).InitItemSupList(DBPath, Req);
                // Pauses at least about a millisecond between page requests.
                Thread.Sleep(1);
            }
            // Both stamps are written only after the loop ends, and in this order, so a failure
            // part-way through leaves both unchanged.
            string itemsupStamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itemsup")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, itemsupStamp, "itemsup");
            string itemsuppriceStamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("itemsupprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, itemsuppriceStamp, "itemsupprice");

        }
        /// <summary>
        /// Returns whole seconds between 1970-01-01 08:00 and the local DateTime.Now, as text. For
        /// example, a clock at 1970-01-02 08:00:00 gives 86400 and so "86400". Convert.ToInt32
        /// rounds the fractional seconds rather than truncating them.
        /// </summary>
        private string GetFlag()
        {
            DateTime startTime = new DateTime(1970, 1, 1, 8, 0, 0);
            return Convert.ToInt32((DateTime.Now - startTime).TotalSeconds).ToString();
        }
    }
}
