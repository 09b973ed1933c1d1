/*
 * SQLite insert helper for branch rows that renames the Tel column to BranchTel and appends a
 * DeliveryPriceDiscount column with the literal value 0.0.
 */
using System.Data;
using System.Data.SQLite;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// Branch的Sqlite的工具
    /// </summary>
    public class BranchSqlHelper : SqliteHelper
    {
        public BranchSqlHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        public static BranchSqlHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new BranchSqlHelper(sqliteDbPath, targetDataTable, tableName);
        }

        /// <summary>
        /// Replace acts on every "Tel" substring, e.g. "Id,Tel" becomes
        /// "Id,BranchTel,DeliveryPriceDiscount".
        /// </summary>
        public override string AdapterCloumn(string FieldAll)
        {
            //Branch的自身分店的电话为BranchTel，转化为Customer的Tel
            return FieldAll.Replace("Tel", "BranchTel") + ",DeliveryPriceDiscount";
        }

        /// <summary>
        /// The appended ",0.0" pairs with the column added in AdapterCloumn, keeping the counts
        /// equal.
        /// </summary>
        public override string AdapterValue(string ValueAll)
        {
            return ValueAll + ",0.0";
        }
    }

}
