/*
 * SQLite insert helper for customer rows that renames the Tel column to Telephone and leaves
 * values unchanged.
 */
using System.Data;
using System.Data.SQLite;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// 默认的Customer的Sqlite的工具
    /// </summary>
    public class CustomerHelper : SqliteHelper
    {
        public CustomerHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        public static CustomerHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new CustomerHelper(sqliteDbPath, targetDataTable, tableName);
        }

        /// <summary>
        /// Every "Tel" substring is replaced, e.g. "Name,Tel" becomes "Name,Telephone".
        /// </summary>
        public override string AdapterCloumn(string FieldAll)
        {
            //Customer的电话为Telephone，数据库的为Tel
            return FieldAll.Replace("Tel", "Telephone");
        }
    }

}
