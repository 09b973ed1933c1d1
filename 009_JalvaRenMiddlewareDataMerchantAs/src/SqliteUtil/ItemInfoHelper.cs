/*
 * SQLite insert helper for item-info rows that hands column and value adjustment to an adapter
 * chosen by the configured product code.
 */
using System.Data;
using System.Data.SQLite;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.ItemInfoSqlHelper;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// ItemInfo的Sqlite的工具
    /// </summary>
    public class ItemInfoHelper : SqliteHelper
    {
        public ItemInfoHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        /// <summary>
        /// Returns a new helper without validating its arguments; InitDB later reads all three.
        /// </summary>
        public static ItemInfoHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new ItemInfoHelper(sqliteDbPath, targetDataTable, tableName);
        }

        public override string AdapterCloumn(string FieldAll)
        {
            // A new adapter is built, and the product code re-read, on every call.
            return AbsItemInfoSqliteHelper.Create().AdapterCloumn(FieldAll);
        }

        public override string AdapterValue(string ValueAll)
        {
            return AbsItemInfoSqliteHelper.Create().AdapterValue(ValueAll);
        }
    }
}
