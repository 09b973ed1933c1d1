/*
 * Fills item class rows into a customer's database file; only a full build exists. No download
 * stamp is written afterwards, unlike most other builders.
 */
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;

namespace JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB.ItemCls
{
    public class ItemClsBI
    {
        public static ItemClsBI Create()
        {
            return new ItemClsBI();
        }

        public void WholeConstruct(string CustId, string DBPath)
        {
            // "-1" takes the place of a stored row version.
            Construct(CustId, DBPath, "-1");
        }
        public void Construct(string CustId, string DBPath,string RowVersion)
        {
            AbsItemDI.Create(CustId).InitItemClsList(DBPath, RowVersion);
        }
    }
}
