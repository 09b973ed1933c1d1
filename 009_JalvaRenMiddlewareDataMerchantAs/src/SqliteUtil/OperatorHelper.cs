/*
 * SQLite insert helper for operator rows that drops the last two columns and the last two values
 * of each row. This keeps the column and value lists aligned after the removal.
 */
using System.Data;
using System.Data.SQLite;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// Operator的Sqlite的工具
    /// </summary>
    public class OperatorHelper : SqliteHelper
    {
        public OperatorHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
            : base(sqliteDbPath, targetDataTable, tableName)
        {
        }

        public static OperatorHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new OperatorHelper(sqliteDbPath, targetDataTable, tableName);
        }

        public override string AdapterCloumn(string FieldAll)
        {
            //员工帐号表有Pydetail和py_str列，但是本地没有这两个列，故将最后2列去除
            for (int i = 0; i < 2; i++)
            {
                // Needs at least two commas: with fewer, LastIndexOf gives -1 and Substring
                // throws. For example, "a,b,c,d" becomes "a,b".
                int index = FieldAll.LastIndexOf(",");
                FieldAll = FieldAll.Substring(0, index);
            }
            return FieldAll;
        }

        public override string AdapterValue(string ValueAll)
        {

            for (int i = 0; i < 2; i++)
            {
                // Mirrors AdapterCloumn on the value list, so both lose their final two entries.
                int index = ValueAll.LastIndexOf(",");
                ValueAll = ValueAll.Substring(0, index);
            }
            return ValueAll;
        }
    }

}
