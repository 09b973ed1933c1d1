/*
 * Builds delivery class price rows in a customer's database file page by page, and then writes the
 * "deliveryclassprice" stamp. Each InitItemdeliveryClassPriceList call takes the last item, class
 * and system-class keys and returns the next three as a tuple, or null when nothing is left. The
 * loop feeds each result back in until it gets null.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DeliveryDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using System;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.DeliveryClassPrice
{
    public class DeliveryClassPriceBI
    {
        public static DeliveryClassPriceBI Create()
        {
            return new DeliveryClassPriceBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            Construct(CustId, DBPath, "-1","-1","-1","-1",10000);
        }


        public void IncrementConstruct(string CustId, string DBPath)
        {
            string rowVersion = AbsGetDownStampDI.Create(CustId).GetCurrentRowVersion(DBPath, "deliveryclassprice");
            Construct(CustId, DBPath, rowVersion,"-1","-1","-1",10000);
        }

        private void Construct(string CustId, string DBPath,string RowVersion, string itemId,string classId,string sysClass,int queryCount)
        {
            // The first page starts from "-1" for all three keys, and every page asks for 10000
            // rows with the same RowVersion; the queryCount argument is not what gets passed.
            Tuple<string, string,string> tuple = AbsItemDI.Create(CustId).InitItemdeliveryClassPriceList(DBPath,RowVersion,itemId,classId,sysClass,10000);

            // For example, a result of ("A","B","C") becomes the item, class and system-class keys
            // of the next call, in that order.
            while (tuple != null)
                tuple = AbsItemDI.Create(CustId).InitItemdeliveryClassPriceList(DBPath,RowVersion,tuple.Item1, tuple.Item2,tuple.Item3, 10000);
            // Reached only once the loop ends on null, so an exception part-way through leaves the
            // previous stamp unchanged.
            string stamp = AbsGetDownStampDI.Create(CustId).GetDownStamp("deliveryclassprice")?.Data;
            AbsGetDownStampDI.Create(CustId).UpdateSystemStamp(DBPath, stamp, "deliveryclassprice");
        }
    }
}
