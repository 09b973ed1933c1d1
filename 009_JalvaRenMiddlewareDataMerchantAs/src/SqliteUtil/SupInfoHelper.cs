/*
 * SQLite insert helper for supplier rows. It renames columns through the adapter that
 * AbsSupInfoSqlHelper picks by product code, and leaves values unchanged.
 */
using System.Data;
using System.Data.SQLite;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil.SupInfoSqlHelper;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// 供应商的Sqlite的工具
    /// </summary>
    public class SupInfoHelper : SqliteHelper
    {
        public SupInfoHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        public static SupInfoHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new SupInfoHelper(sqliteDbPath, targetDataTable, tableName);
        }

        /// <summary>
        /// A new adapter is created, and the product code re-read, on each call.
        /// </summary>
        public override string AdapterCloumn(string FieldAll)
        {
            //供应商的自身OrderMan列为order_man，py_str列为PyStr,智源的供应商跟普通的供应商存在字段的差异
            return AbsSupInfoSqlHelper.Create().AdapterCloumn(FieldAll);
        }
    }

}
