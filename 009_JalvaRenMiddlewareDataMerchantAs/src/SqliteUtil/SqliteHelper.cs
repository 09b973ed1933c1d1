/*
 * Copies a DataTable into a SQLite file: InitDB builds one INSERT statement per visible row, then
 * runs them all in a single transaction. Subclasses adjust the column list and each row's value
 * list through AdapterCloumn and AdapterValue, which must stay the same length. TableName and
 * TargetDataTable must be set before InitDB runs. Create(path) leaves them null and suits only
 * ExecuteSql and GetSingle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil
{
    /// <summary>
    /// Sqlite本地工具
    /// </summary>
    public class SqliteHelper
    {
        /// <summary>
        /// Static, so InitDB calls on all instances run one at a time, even for different database
        /// files.
        /// </summary>
        private static object objLock = new object();
        private static readonly object obj = new object();

        public SqliteHelper(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            this.TableName = tableName;
            this.TargetDataTable = targetDataTable;
            this.SqliteDbPath = sqliteDbPath;
        }

        /// <summary>
        /// Plain factory; no argument is checked here.
        /// </summary>
        public static SqliteHelper Create(string sqliteDbPath, DataTable targetDataTable, string tableName)
        {
            return new SqliteHelper(sqliteDbPath, targetDataTable, tableName);
        }

        /// <summary>
        /// Leaves the table and name null; calling InitDB on this instance throws on
        /// TargetDataTable.Columns.
        /// </summary>
        public static SqliteHelper Create(string sqliteDbPath)
        {
            return new SqliteHelper(sqliteDbPath, null, null);
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get;
            set;
        }

        /// <summary>
        /// 目标数据集
        /// </summary>
        public DataTable TargetDataTable
        {
            get;
            set;
        }

        /// <summary>
        /// 要操作的数据库文件的路径
        /// </summary>
        public string SqliteDbPath
        {
            get;
            set;
        }


        /// <summary>
        /// 从服务器同步的数据赋值给本地数据库
        /// </summary>
        public void InitDB()
        {
            // Failures are logged and then passed on to the caller; the "finished" line is
            // logged only on success.
            LogWriter.Current.WriteText(AllowLogType.Pda, "InitDB：", "开始填充数据库" + this.SqliteDbPath + "的表" + this.TableName);
            try
            {
                // Building and inserting both happen under the lock, so one table's fill finishes
                // before the next begins.
                lock (objLock)
                {
                    // Every statement is built before any connection opens, so an error in
                    // building writes nothing.
                    List<string> SQLStringAppDB = GetInsertSqlList();
                    InsertAppDb(SQLStringAppDB);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "InitDB错误：", ex.Message + ex.Source);
                // Rethrows with the original stack after logging.
                throw;
            }
            LogWriter.Current.WriteText(AllowLogType.Pda, "InitDB：", "填充数据库完毕");
        }

        /// <summary>
        /// Puts the separator after every item, including the last: ["a","b"] with ";" gives
        /// "a;b;", and an empty list gives "".
        /// </summary>
        public string listToString(List<string> list, string separator)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in list)
            {
                sb.Append(s).Append(separator);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 当前的1个DataTable对象的Sql集合
        /// </summary>
        public virtual List<string> GetInsertSqlList()
        {
            //要插入的Sql集合
            List<string> sqlList = new List<string>();

            //1.1 拼凑整个表的列
            string FieldAll = "";
            // Column names are trimmed and joined with commas. A table with zero columns leaves
            // FieldAll empty, and the trailing-comma Substring then throws.
            for (int i = 0; i < this.TargetDataTable.Columns.Count; i++)
            {
                FieldAll += this.TargetDataTable.Columns[i].ColumnName.ToString().Trim() + ",";
            }
            //整个表的列的字符串去掉最后1个,
            FieldAll = FieldAll.Substring(0, FieldAll.Length - 1);
            // The adapter receives the list without its trailing comma and may rename, add or drop
            // columns.
            FieldAll = this.AdapterCloumn(FieldAll);

            //1.2 走和后台同样的一个DataTable中的每一行数据
            DataView dataView = this.TargetDataTable.DefaultView;

            //1.3 拼凑每一行数据的每一列的值到一个字符串中
            string ValueAll = "";
            // Rows come from DefaultView, so its RowFilter and Sort decide which rows are inserted
            // and in what order. Zero rows gives an empty list.
            for (int rowIndex = 0; rowIndex < dataView.Count; rowIndex++)//行
            {
                for (int j = 0; j < dataView.Table.Columns.Count; j++)//列
                {
                    // Chooses formatting by the cell's runtime type name. DBNull matches no case,
                    // and its ToString() is empty, so a null cell is inserted as '' rather than
                    // NULL.
                    switch (dataView[rowIndex][j].GetType().ToString())
                    {
                        case "System.DateTime":
                            // Only the date is kept: 2013-02-03 14:05 is written as '2013-02-03'.
                            ValueAll += "'" + Convert.ToDateTime(dataView[rowIndex][j]).ToString("yyyy-MM-dd") + "'";
                            ValueAll += ",";
                            break;
                        case "System.String":
                            // Removes vertical tab, newline, tab and NUL characters, trims, then
                            // doubles single quotes: O'Neil becomes 'O''Neil'.
                            ValueAll += "'" + dataView[rowIndex][j].ToString().Replace("\u000B", "").Replace("\n", "").Replace("\t", "").Replace("\n", "").Replace("\0", "").Trim().Replace("'", "''") + "'";
                            ValueAll += ",";
                            break;
                        case "System.Int32":
                            // Numeric types are written unquoted through ToString().
                            ValueAll += Convert.ToInt32(dataView[rowIndex][j]).ToString();
                            ValueAll += ",";
                            break;
                        case "System.Single":
                            ValueAll += Convert.ToSingle(dataView[rowIndex][j]).ToString();
                            ValueAll += ",";
                            break;
                        case "System.Double":
                            ValueAll += Convert.ToDouble(dataView[rowIndex][j]).ToString();
                            ValueAll += ",";
                            break;
                        case "System.Decimal":
                            ValueAll += Convert.ToDecimal(dataView[rowIndex][j]).ToString();
                            ValueAll += ",";
                            break;
                        default:
                            // Any other type, such as bool or long, is quoted and cleaned like a
                            // string.
                            ValueAll += "'" + dataView[rowIndex][j].ToString().Replace("\u000B", "").Replace("\n", "").Replace("\t", "").Replace("\n", "").Replace("\0", "").Trim().Replace("'", "''") + "'";
                            ValueAll += ",";
                            break;
                    }

                }
                //去掉后面的,
                ValueAll = ValueAll.Substring(0, ValueAll.Length - 1);
                // Receives one row's values without the trailing comma; the result must match the
                // adapted column list.
                ValueAll = this.AdapterValue(ValueAll);

                //生成sqlite的Sql
                //找出类型为DateTime的数据列，格式为yyyy-MM-dd，改SQLITE和SQLSERVER都可以用此格式，2013-02-03
                sqlList.Add("insert into " + TableName + " (" + FieldAll + ") values(" + ValueAll + ");");
                // Reset so the next row's values start empty.
                ValueAll = "";
            }
            return sqlList;
        }

        /// <summary>
        /// 在事务中执行sql语句集合
        /// </summary>
        /// <param name="SQLStringList">sql语句集合</param>
        private void InsertAppDb(List<string> SQLStringList)
        {
            try
            {
                // Each call opens its own connection to SqliteDbPath.
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + this.SqliteDbPath + ";Initial Catalog=sqlite;Integrated Security=True;Max Pool Size=10"))
                {
                    conn.Open();
                    // One transaction covers every statement, so a failing row rolls back all rows
                    // from this call.
                    SQLiteTransaction tx = conn.BeginTransaction();
                    using (var cmd = new System.Data.SQLite.SQLiteCommand())
                    {
                        try
                        {
                            cmd.Connection = conn;
                            cmd.Transaction = tx;
                            for (int n = 0; n < SQLStringList.Count; n++)
                            {
                                string strsql = SQLStringList[n];
                                // Strings with at most one character after trimming are skipped
                                // rather than executed.
                                if (strsql.Trim().Length > 1)
                                {
                                    cmd.CommandText = strsql;
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            tx.Commit();
                        }
                        catch (SQLiteException E)
                        {
                            // Rollback undoes every insert of this call. The rethrown Exception
                            // keeps only the message and is caught again below, so the error is
                            // logged twice.
                            tx.Rollback();
                            LogWriter.Current.WriteText(AllowLogType.Pda, "InsertAppDb SQLiteException错误：", E.Message + E.Source);
                            throw new Exception(E.Message);
                        }
                        finally
                        {
                            // Runs after the commit or the rollback, closing the connection before
                            // the using blocks exit.
                            cmd.Dispose();
                            conn.Close();
                            conn.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "InsertAppDb错误：", ex.Message + ex.Source);
                throw;
            }
        }

        /// <summary>
        /// Returns the number of affected rows; parameters are cleared after execution, so the same
        /// SQLiteParameter objects can be added to another command.
        /// </summary>
        public int ExecuteSql(string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + this.SqliteDbPath + ";Initial Catalog=sqlite;Integrated Security=True;Max Pool Size=10"))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    try
                    {
                        PrepareCommand(cmd, conn, null, SQLString, cmdParms);
                        int rows = cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        return rows;
                    }
                    catch (SQLiteException ex)
                    {
                        // Wraps the SQLite error in a plain Exception that carries only its
                        // message.
                        throw new Exception(ex.Message);
                    }
                }
            }
        }

        #region 执行简单SQL语句
        /// <summary>
        /// Returns the first column of the first row. Both an empty result and a database NULL come
        /// back as C# null.
        /// </summary>
        public object GetSingle(string SQLString, params SQLiteParameter[] cmdParms)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + this.SqliteDbPath + ";Initial Catalog=sqlite;Integrated Security=True;Max Pool Size=10"))
            {
                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    try
                    {
                        PrepareCommand(cmd, conn, null, SQLString, cmdParms);
                        object obj = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        throw new Exception(ex.Message);
                    }
                }
            }
        }
        #endregion

        #region 执行带参数的SQL语句
        /// <summary>
        /// Opens the connection only if it is not already open. The transaction is attached only
        /// when one is given.
        /// </summary>
        public void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, SQLiteParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {


                foreach (SQLiteParameter parm in cmdParms)
                {
                    // Input and InputOutput parameters with a null value are changed in place to
                    // DBNull.Value, which alters the caller's parameter objects.
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
        }
        #endregion


        /// <summary>
        /// 重置字段
        /// </summary>
        public virtual string AdapterCloumn(string FieldAll)
        {
            // Base version returns the column list unchanged.
            return FieldAll;
        }

        /// <summary>
        /// 重置Value
        /// </summary>
        public virtual string AdapterValue(string ValueAll)
        {
            // Base version returns the row's values unchanged.
            return ValueAll;
        }
    }

}
