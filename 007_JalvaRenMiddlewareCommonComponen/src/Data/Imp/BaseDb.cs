/*
 * Runs SQL text and stored procedures over one shared DbConnection held in _sqlCon, which a
 * subclass creates, and maps the rows into entity objects through EnMapper. The public query and
 * execute methods only choose the command type and timeout, then hand off to the protected Select
 * and ExecuteOpr helpers. Each helper builds a DbCommand on the connection and converts every
 * DbPars through the subclass's ConvertDbParameter. It then runs the command and reads any output
 * parameters. Open must succeed before any command runs, and Close or Dispose only close a
 * connection that Open opened. Two further methods copy a query's result sets into a DataSet or
 * write a query's rows to a text file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Common.Component.Data.Imp
{
    /// <summary>
    /// 基本数据库处理父类
    /// </summary>
    public abstract class BaseDb : IDbCommunication, IDisposable, IDbSelectOpr, IDbDmlOpr
    {
        #region "属性"

        #region "连接字符串"
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectString { get; set; }
        #endregion

        #region "DbConnection"
        /// <summary>
        /// 数据库连接客户端基本类
        /// </summary>
        public DbConnection _sqlCon { get; protected set; }
        #endregion

        #region "状态"
        /// <summary>
        /// 状态
        /// </summary>
        public ConnectionState State { get{return _sqlCon.State;} }
        #endregion

        #region "实体映射处理类"
        /// <summary>
        /// 实体映射处理类
        /// </summary>
        public virtual EntityMapping EnMapper { get; set; } = EntityMapping.Create(EntityMappingEnum.MS);
        #endregion

        #endregion

        #region "参数转换"
        /// <summary>
        /// 将参数类型转换为对应类型
        /// </summary>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected abstract DbParameter[] ConvertDbParameter(DbPars[] dbPars);
        /// <summary>
        /// 将参数类型转换为对应类型
        /// </summary>
        /// <param name="dbPar"></param>
        /// <returns></returns>
        protected abstract DbParameter ConvertDbParameter(DbPars dbPar);
        #endregion

        #region"连接数据库方法"
        /// <summary>
        /// 连接数据库方法
        /// </summary>
        private bool _isOpen = false;
        /// <summary>
        /// The connection string is copied from ConnectString on every call, so changing
        /// ConnectString takes effect at the next Open. If _sqlCon.Open throws, the exception
        /// propagates, _isOpen stays false and true is never returned. The method therefore returns
        /// only true.
        /// </summary>
        public bool Open()
        {
            // ADO.NET rejects a new connection string while a SqlConnection is open, so calling
            // Open twice without Close in between fails at this assignment.
            _sqlCon.ConnectionString = ConnectString;
            _sqlCon.Open();
            // The flag is set only after Open returns, so Close never calls _sqlCon.Close for a
            // connection that failed to open.
            _isOpen = true;
            return true;
        }
        /// <summary>
        /// 连接数据库方法
        /// </summary>
        public bool Open(int timeout)
        {
            // This follows the same steps as the parameterless Open: it reapplies the connection
            // string, opens, and then marks _isOpen.
            _sqlCon.ConnectionString = ConnectString;
            _sqlCon.Open();
            _isOpen = true;
            return true;
        }
        #endregion

        #region"关闭数据库"
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public virtual bool Close()
        {
            // Close acts only when _isOpen is set, so calling it on a connection that was never
            // opened, or calling it twice, just returns true.
            if (_isOpen)
            {
                _sqlCon.Close();
                _isOpen = false;
            }
            return true;
        }
        #endregion

        #region"资源释放"
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            // Dispose only closes the connection and does not dispose _sqlCon, so the same object
            // can call Open again afterwards.
            Close();
        }
        #endregion

        #region "数据回传公用方法"
        /// <summary>
        /// 数据回传公用方法
        /// </summary>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="types">实体类中每个数据集对应的实体类型</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns></returns>
        protected virtual object[] Select(DbConnection sqlCon, CommandType cmdType, string text, int timeout, Type[] types, DbPars[] dbPars, ref object[] outputResVal)
        {

            // When types is empty, the method returns null before any command is created and
            // leaves outputResVal untouched. A null types array throws at the Length check.
            object[] dataSets = null;
            if (types.Length == 0)
                return dataSets;
            // The command is built on the sqlCon argument rather than on _sqlCon directly. The
            // using block disposes it together with its parameters once the outputs are read.
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                // The first pass counts Output-direction parameters so the result array can be
                // sized exactly. For example, three parameters with one Output give an
                // outputResVal of length 1. InputOutput and ReturnValue parameters are not counted
                // and are not returned.
                int outputAmount = 0;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if(tmpDbPars.Direction==ParameterDirection.Output)
                            outputAmount++;
                        // Each DbPars is converted one at a time through the subclass override, in
                        // the order it appears in dbPars.
                        sqlCmd.Parameters.Add(ConvertDbParameter(tmpDbPars));
                    }
                }

                // The reader is passed to EnMapper.DbEntityMap together with the types array, and
                // EnMapper decides how result sets map onto types. The reader must be disposed
                // before the output values are read below.
                using (DbDataReader tmpDataReader = sqlCmd.ExecuteReader())
                {
                    dataSets = EnMapper.DbEntityMap(tmpDataReader, types);
                }
                // Output parameters are read only after the reader's using block has ended,
                // because SqlClient fills output values once the reader is closed. When dbPars is
                // null or empty, outputResVal keeps whatever the caller passed in.
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    outputResVal = new object[outputAmount];
                    // The counter is reused as a write index, so output values appear in the same
                    // order as their parameters in dbPars.
                    outputAmount = 0;
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                        {
                            // The value is looked up by ParameterName, so the name produced by
                            // ConvertDbParameter must match the DbPars name. This overload turns
                            // DBNull.Value into a plain null.
                            if (DBNull.Value == sqlCmd.Parameters[tmpDbPars.ParameterName].Value)
                            {
                                outputResVal[outputAmount++] = null;
                            }
                            else
                            {
                                outputResVal[outputAmount++] = sqlCmd.Parameters[tmpDbPars.ParameterName].Value;
                            }

                        }
                    }
                }
            }

            return dataSets;
        }
        /// <summary>
        /// 数据回传公用方法
        /// </summary>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="types">实体类中每个数据集对应的实体类型</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns></returns>
        protected virtual List<T> Select<T>(DbConnection sqlCon, CommandType cmdType, string text, int timeout, DbPars[] dbPars = null) where T : class
        {
            // The method always returns a new list, which is empty when the query yields no rows.
            // There is no output handling here, so Output parameters are sent but their values are
            // not returned.
            List<T> dataSet = new List<T>();

            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    // The whole array is converted at once through the array overload of
                    // ConvertDbParameter, then added.
                    sqlCmd.Parameters.AddRange(ConvertDbParameter(dbPars));
                }
                using (DbDataReader tmpDataReader = sqlCmd.ExecuteReader())
                {
                    // The mapped rows are appended to the list before the reader is disposed, so
                    // mapping has to finish while the reader is still open.
                    dataSet.AddRange(EnMapper.DbEntityMap<T>(tmpDataReader));
                }
            }
            return dataSet;
        }

        /// <summary>
        /// 数据回传公用方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="types">实体类中每个数据集对应的实体类型</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns></returns>
        protected virtual List<T> Select<T>(DbConnection sqlCon, CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref object[] outputResVal) where T : class
        {
            // This uses the same two-pass output handling as the object[] Select. Here, though,
            // values are copied as they come, so a database null stays DBNull.Value instead of
            // becoming null.
            List<T> dataSet = new List<T>();
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                int outputAmount = 0;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                            outputAmount++;
                        sqlCmd.Parameters.Add(ConvertDbParameter(tmpDbPars));
                    }
                }

                using (DbDataReader tmpDataReader = sqlCmd.ExecuteReader())
                {
                    dataSet.AddRange(EnMapper.DbEntityMap<T>(tmpDataReader));
                }
                if ((dbPars != null) && dbPars.Length > 0)
                {
                     // The array is sized from the earlier count, and the counter is reset to act
                     // as a write index in dbPars order.
                     outputResVal = new object[outputAmount];
                     outputAmount = 0;
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                        {
                            outputResVal[outputAmount++] = sqlCmd.Parameters[tmpDbPars.ParameterName].Value;
                        }
                    }
                }
            }
            return dataSet;
        }
        /// <summary>
        /// 数据回传公用方法
        /// </summary>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="types">实体类中每个数据集对应的实体类型</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns></returns>
        protected virtual List<T> Select<T, U>(DbConnection sqlCon, CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref U outputResVal) where T : class where U : class
        {
            // The output parameters are gathered into a dictionary keyed by parameter name.
            // EnMapper.EntityMap then turns that dictionary into one U object, instead of filling
            // a positional array.
            List<T> dataSet = new List<T>();
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                // The dictionary is filled only after the reader is disposed, when the output
                // values are available.
                Dictionary<string, object> resDictionary = new Dictionary<string, object>();
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        sqlCmd.Parameters.Add(ConvertDbParameter(tmpDbPars));
                    }
                }

                using (DbDataReader tmpDataReader = sqlCmd.ExecuteReader())
                {
                    dataSet.AddRange(EnMapper.DbEntityMap<T>(tmpDataReader));
                }
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                        {

                            // Dictionary.Add throws ArgumentException if two Output parameters
                            // share a name. DBNull values are stored as they are.
                            resDictionary.Add(tmpDbPars.ParameterName, sqlCmd.Parameters[tmpDbPars.ParameterName].Value);
                        }
                    }
                }
                // outputResVal is replaced only when at least one Output parameter exists.
                // Otherwise the caller's reference, possibly null, is left as it was.
                if (resDictionary.Keys.Count > 0)
                {
                    outputResVal = EnMapper.EntityMap<U>(resDictionary);
                }
            }
            return dataSet;
        }
        #endregion
        #region"Update ,Insert,Delete公共方法"
        /// <summary>
        /// Update ,Insert,Delete公共方法
        /// </summary>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns>数据修改,Insert,Delete返回结果</returns>
        protected virtual int ExecuteOpr(DbConnection sqlCon, CommandType cmdType, string text, int timeout, DbPars[] dbPars = null)
        {
            // res is returned as ExecuteNonQuery reports it, that is, the number of rows affected,
            // or -1 for statements that report none. The initial -1 is overwritten whenever the
            // command runs.
            int res = -1;
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    sqlCmd.Parameters.AddRange(ConvertDbParameter(dbPars));
                }
                res = sqlCmd.ExecuteNonQuery();
            }
            return res;
        }
        /// <summary>
        /// Update ,Insert,Delete公共方法
        /// </summary>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns>数据修改,Insert,Delete返回结果</returns>
        protected virtual int ExecuteOpr(DbConnection sqlCon, CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref object[] outputResVal)
        {
            // This works like the object[] Select overload, but uses ExecuteNonQuery. No reader is
            // involved, so output values can be read as soon as the call returns. The values are
            // copied raw, with DBNull kept.
            int res = -1;
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                int outputAmount = 0;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                            outputAmount++;
                        sqlCmd.Parameters.Add(ConvertDbParameter(tmpDbPars));
                    }
                }
               // The returned row count is independent of the output values collected below.
               res = sqlCmd.ExecuteNonQuery();
                if ((dbPars != null) && dbPars.Length > 0)
                {
                     outputResVal = new object[outputAmount];
                     outputAmount = 0;
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                        {
                            outputResVal[outputAmount++] = sqlCmd.Parameters[tmpDbPars.ParameterName].Value;
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Update ,Insert,Delete公共方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="cmdText">Sql命令或存储过程名称</param>
        /// <param name="cmdType">命令类型</param>
        /// <param name="connStr">连接字符串</param>
        /// <returns>数据修改,Insert,Delete返回结果</returns>
        protected virtual int ExecuteOpr<T>(DbConnection sqlCon, CommandType cmdType, string text,int timeout, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            // This is the non-query form of Select<T, U>. Output values are keyed by
            // ParameterName, and EnMapper maps them into T only when at least one Output parameter
            // exists.
            int res = -1;
            using (DbCommand sqlCmd = sqlCon.CreateCommand())
            {
                sqlCmd.CommandType = cmdType;
                sqlCmd.CommandText = text;
                sqlCmd.CommandTimeout = timeout;
                Dictionary<string, object> resDictionary = new Dictionary<string, object>();
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    foreach (DbPars tmpDbPars in dbPars)
                    {
                        sqlCmd.Parameters.Add(ConvertDbParameter(tmpDbPars));
                    }
                }
                res = sqlCmd.ExecuteNonQuery();
                if ((dbPars != null) && dbPars.Length > 0)
                {
                     foreach (DbPars tmpDbPars in dbPars)
                    {
                        if (tmpDbPars.Direction == ParameterDirection.Output)
                        {
                            // A duplicate Output parameter name makes Dictionary.Add throw after
                            // the command has already executed.
                            resDictionary.Add(tmpDbPars.ParameterName, sqlCmd.Parameters[tmpDbPars.ParameterName].Value);
                        }
                    }
                }
                if (resDictionary.Keys.Count > 0)
                {
                    // outputResVal is left unchanged when dbPars contains no Output parameter.
                    outputResVal = EnMapper.EntityMap<T>(resDictionary);
                }
            }
            return res;
        }
        #endregion

        #region"查询"

        #region"IDBSelectOpr接口实现"
        /// <summary>
        /// This uses the shared default CommData.SQLTimeOut.
        /// </summary>
        public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, ref object[] outputResVal)
        {
            return Select(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut, types, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 查询--存储过程--PDA客户端专用--重载
        /// </summary>
        /// <param name="sqlStore">存储过程值</param>
        /// <param name="dbPars">参数</param>
        /// <param name="types">类型</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="ouputResVal">output类型参数</param>
        /// <returns></returns>
        public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, int timeout, ref object[] outputResVal)
        {
            // Parameters are logged as name=value pairs joined with no separator, for example
            // "@a=1@b=2". A null Value prints as empty text.
            StringBuilder log = new StringBuilder();
            if (dbPars != null)
            {
                foreach (DbPars item in dbPars)
                {
                    log.Append(string.Format("{0}={1}", item.ParameterName, item.Value));
                }
            }
            // The start time is taken before Select, and the end time is taken when the log line
            // is built. If Select throws, no log entry is written.
            DateTime time = DateTime.Now;
            object[] value = Select(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, types, dbPars, ref outputResVal);
            LogWriter.Current.WriteText(AllowLogType.Pda, "SelectSqlStore:" + sqlStore, "过程开始：" + time.ToString() + "-" + DateTime.Now.ToString() + "参数" + log.ToString());
            return value;
        }
        /// <summary>
        /// 查询--SQL直接回传 DataSet--电子秤专用  
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public DataSet SelectSqlByDataSet(string sqlCmd, CommandType cmdType, DbPars[] dbPars,int timeout)
        {
            // Builds one DataTable per result set, named DATA_1, DATA_2 and so on, and returns
            // them in a DataSet. Columns are added by name only, so each DataColumn has the
            // default string type and values are stored as text.
            DataSet dsData = new DataSet();
            using (DbCommand sqlCmd1 = _sqlCon.CreateCommand())
            {
                sqlCmd1.CommandType = cmdType;
                sqlCmd1.CommandText = sqlCmd;
                sqlCmd1.CommandTimeout = timeout;
                if ((dbPars != null) && dbPars.Length > 0)
                {
                    sqlCmd1.Parameters.AddRange(ConvertDbParameter(dbPars));
                }
                // The table counter starts at 1 and is incremented as each table is named, which
                // gives "DATA_1" for the first result set.
                int resAmount = 1;
                DbDataReader reader = null;
                string columnName = string.Empty;
                List<string> colunmList = new List<string>();
                try
                {
                    StringBuilder log = new StringBuilder();
                    if (dbPars != null)
                    {
                        foreach (DbPars item in dbPars)
                        {
                            log.Append(string.Format("{0}={1}", item.ParameterName, item.Value));
                        }
                    }
                    // The call is logged before execution, so a failing command still leaves this
                    // entry in the log.
                    LogWriter.Current.WriteText(AllowLogType.Pda, "SelectSqlByDataSet:" + sqlCmd, "过程执行开始：" + log.ToString());
                    // Closing the reader in finally leaves the shared connection open.
                    reader = sqlCmd1.ExecuteReader();
                    // The do-while handles the current result set before calling NextResult, so
                    // the first result set always produces a table, even one with no rows.
                    do
                    {
                       colunmList.Clear();
                       DataTable dtData = new DataTable();
                       dtData.TableName = string.Format("DATA_{0}", resAmount++);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            columnName = reader.GetName(i);
                            // A column name that repeats in the same result set is replaced by an
                            // empty string. DataColumnCollection then generates a default name, so
                            // columns Id, Name, Id become Id, Name, Column1.
                            if (colunmList.Contains(columnName)) columnName = string.Empty;
                            colunmList.Add(columnName);
                            dtData.Columns.Add(columnName);
                        }
                        while (reader.Read())
                        {
                            DataRow dr = dtData.NewRow();
                            // This iterates colunmList, which holds one entry per reader field, so
                            // indexes stay aligned with reader[i] even for renamed columns.
                            for (int i = 0; i < colunmList.Count; i++)
                            {
                                if (reader[i] is DateTime)
                                {
                                    // DateTime values are written as text in the pattern
                                    // yyyy-MM-dd HH:mm:ss, which drops the fractional seconds.
                                    dr[i] = ((DateTime)reader[i]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    // Other values, including DBNull.Value, are assigned as they
                                    // are, and the string column converts non-null values to text.
                                    dr[i] = reader[i];
                                }
                            }
                            dtData.Rows.Add(dr);
                        }
                        dsData.Tables.Add(dtData);
                        // A line is logged after each table is added, giving the running count of
                        // tables.
                        LogWriter.Current.WriteText(AllowLogType.Pda, "SelectSqlByDataSet:","数据集合个数："+dsData.Tables.Count);
                    } while (reader.NextResult());
                }
                catch (Exception ex)
                {
                    // The exception is logged under the Pda log type before it is rethrown, and
                    // the finally block still closes the reader.
                    LogWriter.Current.WriteEx(AllowLogType.Pda, "数据库执行报错", ex);
                    throw ex;
                }
                finally
                {
                    if (!(reader == null))
                    {
                        reader.Close();
                    }
                }
            }
            return dsData;
        }
        /// <summary>
        /// 查询--单数据集查询回传
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlCmd) where T : class
        {
            // This runs plain SQL text with no parameters, using the default CommData.SQLTimeOut.
            return Select<T>(_sqlCon, CommandType.Text, sqlCmd , CommData.SQLTimeOut);
        }
        /// <summary>
        /// 查询--单数据集查询回传
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlCmd,int timeout) where T : class
        {
            return Select<T>(_sqlCon, CommandType.Text, sqlCmd, timeout);
        }
        /// <summary>
        /// 查询--存储过程--单数据集查询回传
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore) where T : class
        {
            // This stored-procedure overload has no parameters and uses the default
            // CommData.SQLTimeOut.
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut);
        }
        /// <summary>
        ///  查询--存储过程--单数据集查询回传
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout) where T : class
        {
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合--
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars) where T : class
        {
            // This default-timeout overload passes CommData.SQLTimeOut2, while the other
            // default-timeout wrappers pass CommData.SQLTimeOut.
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut2, dbPars);
        }
        /// <summary>
        /// 查询--Sql--单数据集--回传数据集合--
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlStore, DbPars[] dbPars) where T : class
        {
            // This runs parameterized SQL text under CommData.SQLTimeOut. The name sqlStore here
            // holds SQL text, not a procedure name.
            return Select<T>(_sqlCon, CommandType.Text, sqlStore, CommData.SQLTimeOut, dbPars);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合---
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars) where T : class
        {
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合和output参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars, ref object[] outputResVal) where T : class
        {
            // Output values come back positionally in dbPars order, with database nulls left as
            // DBNull.Value.
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合和output参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <param name="outputResVal"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal) where T : class
        {
            return Select<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合和output参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="outputResVal"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T, U>(string sqlStore, DbPars[] dbPars, ref U outputResVal) where T : class where U : class
        {
            // Output values come back as one U object built by EnMapper from name/value pairs.
            return Select<T, U>(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 查询--存储过程--单数据集--回传数据集合和output参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <param name="outputResVal"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T, U>(string sqlStore, int timeout, DbPars[] dbPars, ref U outputResVal) where T : class where U : class
        {
            return Select<T, U>(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        #endregion
        #endregion

        #region"操作"

        #region"Update ,Insert,Delete(增删改)"
        /// <summary>
        /// 操作--执行sql命令
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd)
        {
            // Each execute wrapper only chooses the command type and timeout, then forwards to
            // ExecuteOpr and returns its affected-row count.
            return ExecuteOpr(_sqlCon, CommandType.Text, sqlCmd, CommData.SQLTimeOut);
        }
        /// <summary>
        /// 操作--执行sql命令
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd,int timeout)
        {
            return ExecuteOpr(_sqlCon, CommandType.Text, sqlCmd, timeout);
        }
        /// <summary>
        /// 操作--执行sql命令--带参数
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd, DbPars[] dbPars)
        {
            return ExecuteOpr(_sqlCon, CommandType.Text, sqlCmd, CommData.SQLTimeOut, dbPars);
        }
        /// <summary>
        /// 操作--执行存储过程
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore)
        {
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut);
        }
        /// <summary>
        /// 操作--执行存储过程
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout)
        {
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars)
        {
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut, dbPars);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars)
        {
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数和output参数回传
        /// </summary>
        /// <param name="tranCon"></param>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars, ref object[] outputResVal)
        {
            // Output values are returned positionally in dbPars order.
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore,CommData.SQLTimeOut, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数和output参数回传
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <param name="outputResVal"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal)
        {
            return ExecuteOpr(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数和output参数回传
        /// </summary>
        /// <param name="tranCon"></param>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public int ExecuteSqlStore<T>(string sqlStore, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            // Output values are mapped into a single T object through EnMapper, and outputResVal
            // is replaced only when an Output parameter exists.
            return ExecuteOpr<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, CommData.SQLTimeOut, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 操作--执行存储过程--带参数和output参数回传
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <param name="dbPars"></param>
        /// <param name="outputResVal"></param>
        /// <returns></returns>
        public int ExecuteSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            return ExecuteOpr<T>(_sqlCon, CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        #endregion

        #region"CSV"
        /// <summary>
        /// 写CSV文件
        /// </summary>
        /// <param name="sqlCmd">sql语句</param>
        /// <param name="timeout">超时时间</param>
        /// <param name="FileName">文件路径</param> 
        /// <param name="maxRows">总行数</param>
        /// <param name="lastRowData">最后一行数据</param>
        /// <returns></returns>
        public bool WriteCSVFlie(string sqlCmd, int timeout, string FileName,out int maxRows, out string lastRowData)
        {
              // Writes the query's rows to FileName as tab-separated text, with a header line of
              // column names before the first data row. It reports the number of data rows and the
              // text of the last row. When the query returns no rows, the file is created empty,
              // maxRows is 0 and lastRowData is empty.
              bool success = true;
              maxRows = 0;
              lastRowData = string.Empty;
            using (DbCommand sqlCmd1 = _sqlCon.CreateCommand())
            {

                sqlCmd1.CommandType = CommandType.Text;
                sqlCmd1.CommandText = sqlCmd;
                sqlCmd1.CommandTimeout = timeout;
                FileStream fs = null;
                Encoding encoding = null;
                StreamWriter FileWriter = null;
                try
                {
                    // FileMode.Create truncates an existing file, so its previous contents are
                    // lost even if the query later fails.
                    fs = new FileStream(FileName, FileMode.Create);//打开文件资源   
                    // The StreamWriter encodes every line with the gb2312 code page.
                    encoding = Encoding.GetEncoding("gb2312");       //创建编码器  
                    FileWriter = new StreamWriter(fs, encoding);    //声明并创建文件写对象  
                    // Closing this reader leaves the shared connection open.
                    DbDataReader reader = sqlCmd1.ExecuteReader();
                    // i counts data rows and also marks the first row, when the header is written.
                    int i = 0;
                    string temp = string.Empty;
                    while (reader.Read())
                    {
                        //写字段名  
                        if (i == 0)
                        {
                            string rowdata = string.Empty;
                            for (int j = 0; j < reader.FieldCount; j++)
                            {
                                // A tab goes between fields but not after the last one. For
                                // example, three columns A, B and C give the line "A\tB\tC".
                                if (j == (reader.FieldCount - 1))
                                {
                                    rowdata += reader.GetName(j);
                                }
                                else
                                {
                                    rowdata = rowdata + reader.GetName(j) + "\t";
                                }
                            }
                            FileWriter.WriteLine(rowdata);//写字段名    
                        }
                        temp = string.Empty;
                        for (int j = 0; j < reader.FieldCount; j++)
                        {
                            //处理空值及二进制数据  
                            if ((reader[j].GetType() == typeof(Byte[])) || (reader[j] is System.DBNull))
                            {
                                // Byte arrays and database nulls are both written as the literal
                                // text null.
                                if (j == (reader.FieldCount - 1))
                                {
                                    temp += "null";
                                }
                                else
                                {
                                    temp += "null\t";
                                }
                            }
                            else
                            {
                                if (j == (reader.FieldCount - 1))
                                {
                                    // Other values are converted with ToString, trimmed, and
                                    // stripped of tabs, carriage returns and line feeds, so one
                                    // value cannot split a field or a line. For example, " a\tb\n"
                                    // becomes "ab".
                                    temp += reader[j].ToString().Trim().Replace("\t", "").Replace("\n", "").Replace("\r", "");
                                }
                                else
                                {
                                    temp = temp + reader[j].ToString().Trim().Replace("\t", "").Replace("\n", "").Replace("\r", "") + "\t";
                                }

                            }
                        }
                        FileWriter.WriteLine(temp); //写数据行   
                        i++;
                    }
                    // maxRows counts data rows only and excludes the header line.
                    maxRows = i;
                    // temp still holds the last data row written, without its line ending.
                    lastRowData = temp;
                    reader.Close();
                }
                catch (Exception ex)
                {
                    // The exception is rethrown to the caller, and the finally block below still
                    // flushes and closes the writer and the stream.
                    success = false;
                    throw ex;
                }
                finally
                {
                    if (FileWriter != null)
                    { 
                        // Flushing before Close pushes any buffered text through the encoder into
                        // the file.
                        FileWriter.Flush();
                    }
                    if (FileWriter != null)
                    {     
                        FileWriter.Close();
                    }
                    if (fs != null)
                    {     
                        // Closing the writer already closes fs. This separate close covers the
                        // case where fs was opened but the encoding or the writer could not be
                        // created.
                        fs.Close();
                    }    
                }     
            } 
            return success;
        }  
        #endregion
        #endregion

    }
}
