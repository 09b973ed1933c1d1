/*
 * SQLite insert helper for item-unit rows that renames the Barcode column to ItemSubno and leaves
 * values unchanged.
 */
using System.Data;
using System.Data.SQLite;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// ItemUnit的Sqlite的工具
    /// </summary>
    public class ItemUnitHelper : SqliteHelper
    {
        public ItemUnitHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        public static ItemUnitHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new ItemUnitHelper(sqliteDbPath, targetDataTable, tableName);
        }

        /// <summary>
        /// Every "Barcode" substring is replaced, e.g. "ItemNo,Barcode" becomes "ItemNo,ItemSubno".
        /// </summary>
        public override string AdapterCloumn(string FieldAll)
        {
            //ItemUnit的自身条形码列为Barcode，转化为ItemSubno
            return FieldAll.Replace("Barcode", "ItemSubno");
        }

    }
}
