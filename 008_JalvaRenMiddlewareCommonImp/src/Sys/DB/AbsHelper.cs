/*
 * Wraps database access in one class whose query and execute methods mostly open a fresh IDbSqlOpr
 * from DbInstance.Create(CurrDbModeltype), point it at ConnStr, run one SQL statement or stored
 * procedure, and dispose it before returning. Results come back either raw (a DataSet, a List<T>,
 * one entity or a first-cell string) or inside ReturnModel wrappers. GetListResult,
 * GetStringResult and ResultException set the success, empty-result or exception state on those
 * wrappers. Most calls pass through private To* helpers, which log the statement and parameters
 * through LogBaseDAL before handing them to IDbSqlOpr. Bulk loads and the primary-key lookup work
 * with SQL Server directly through SqlConnection, SqlBulkCopy or the system catalog views. ConnStr
 * and CurrDbModeltype are the only state most methods read, so both should be set before calling.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace JalvaRen.Middleware.Common.Imp.Sys.DB
{
    /// <summary>
    /// 数据库访问帮助类
    /// </summary>
    public class AbsHelper
    {
        /// <summary>
        /// 当前数据库连接字符串
        /// </summary>
        public virtual string ConnStr { get; set; }

        /// <summary>
        /// 默认数据库连接类
        /// </summary>
        /// <returns>默认数据库连接类</returns>
        public static DefaultDBHelper CreateDefaultDBHelper()
        {
            // Returns a DefaultDBHelper without assigning ConnStr, so its connection string is
            // whatever that type provides.
            DefaultDBHelper m_dbManager = new DefaultDBHelper();
            return m_dbManager;
        }
        /// <summary>
        /// 数据库连接类
        /// </summary>
        /// <param name="ConnStr">数据库连接</param>
        /// <returns>数据库连接类</returns>
        public static AbsHelper CreateXWZXDBHelper(string ConnStr)
        {
            // Builds an XWZXDBHelper and stores the given connection string on it. CreateDBHelper
            // below does the same through a base-class variable.
            XWZXDBHelper AbsHelper = new XWZXDBHelper();
            AbsHelper.ConnStr = ConnStr;
            return AbsHelper;
        }
        /// <summary>
        /// 根据连接串返回数据库类
        /// </summary>
        /// <param name="ConnStr">数据库连接串</param>
        /// <returns>数据库类</returns>
        public static AbsHelper CreateDBHelper(string ConnStr)
        {
            // Whatever connection string is passed, the result is an XWZXDBHelper; nothing here
            // inspects ConnStr to choose a type.
            AbsHelper AbsHelper = new XWZXDBHelper();
            AbsHelper.ConnStr = ConnStr;
            return AbsHelper;
        }

        /// <summary>
        /// 当前数据库类型
        /// </summary>
        public virtual DbModelType CurrDbModeltype { get; set; } = DbModelType.SqlConnection;

        /// <summary>
        /// 返回数据集合ReturnModel<List<T>>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="stroe"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public virtual ReturnModel<List<T>> GetRMList<T>(ProcessRMType type, string stroe, DbPars[] pars) where T : class
        {
            // Data starts as an empty list. GetListResult, or ResultException on failure, then
            // fills in the outcome.
            ReturnModel<List<T>> result = new ReturnModel<List<T>>() { Data = new List<T>() };
            try
            {
                List<T> list = null;
                // Each call gets its own operator for CurrDbModeltype. The using block disposes it
                // even when the query throws, so connections are not shared between calls.
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // GetResult1 picks stored procedure or SQL text from type. GetListResult then
                    // marks success or DB_RESULT_NULL by row count.
                    list = GetResult1<T>(type, stroe, pars, dbSqlOpr);
                    GetListResult(ref result, list);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other ReturnModel methods in this class, this one does not rethrow.
                // The caller receives the result with the exception state set by ResultException
                // and has to check it.
                ResultException(ref result, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
            }
            return result;
        }

        /// <summary>
        /// 返回List<T>集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="stroe"></param>
        /// <param name="pars"></param>
        /// <param name="dbSqlOpr"></param>
        /// <returns></returns>
        private List<T> GetResult1<T>(ProcessRMType type, string stroe, DbPars[] pars, IDbSqlOpr dbSqlOpr) where T : class
        {
            List<T> result;
            // Only ProcessRMType.SqlStore selects the stored-procedure path; every other value
            // runs stroe as command text. Query, SelectSqlByDataSet and ProcessRM test the other
            // way round (SQL versus everything else), so a value that is neither would be text
            // here but a procedure there.
            if (type == ProcessRMType.SqlStore)
            {
                result = ToSelectSqlStore<T>(stroe, pars, dbSqlOpr);
            }
            else
            {
                result = ToSelectSqlCmd<T>(stroe, pars, dbSqlOpr);
            }

            return result;
        }

        /// <summary>
        /// 返回ReturnModel<List<T>>集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stroe"></param>
        /// <param name="pars"></param>
        /// <param name="outputs"></param>
        /// <returns></returns>
        public ReturnModel<List<T>> GetRMList<T>(string stroe, DbPars[] pars, ref object[] outputs) where T : class
        {
            // Always runs stroe as a stored procedure. outputs is passed by reference to
            // SelectSqlStore, so any values it writes there reach the caller.
            ReturnModel<List<T>> result = new ReturnModel<List<T>>() { Data = new List<T>() };
            try
            {
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // This path skips LogBaseDAL, so it leaves no parameter log entry.
                    List<T> list = dbSqlOpr.SelectSqlStore<T>(stroe, pars, ref outputs);
                    GetListResult(ref result, list);
                }
            }
            catch (Exception ex)
            {
                // The error is recorded on the local result and then rethrown. The caller
                // therefore sees only the exception, not the filled result.
                ResultException(ref result, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 返回ReturnModel<T>类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stroe"></param>
        /// <param name="pars"></param>
        /// <param name="outputs"></param>
        /// <returns></returns>
        public ReturnModel<T> GetRM<T>(string stroe, DbPars[] pars, ref object[] outputs) where T : class, new()
        {
            // Runs the procedure as a list query and reduces it to one row. Data becomes the first
            // entity, or null when no row came back, replacing the placeholder new T().
            ReturnModel<T> result = new ReturnModel<T>() { Data = new T() };
            try
            {
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    List<T> list = dbSqlOpr.SelectSqlStore<T>(stroe, pars, ref outputs);
                    // A temporary list-shaped result lets GetListResult decide between success and
                    // DB_RESULT_NULL. Its fields are then copied one by one because
                    // ReturnModel<List<T>> and ReturnModel<T> are different types.
                    ReturnModel<List<T>> ret = new ReturnModel<List<T>>() { Data = new List<T>() };
                    GetListResult(ref ret, list);

                    result.Success = ret.Success;
                    result.StatusNo = ret.StatusNo;
                    result.Message = ret.Message;
                    result.RecordCount = ret.RecordCount;
                    result.ExtInfo = ret.ExtInfo;
                    // For example, three rows give RecordCount 3 from GetListResult, but Data
                    // holds only the first row.
                    result.Data = ret?.Data?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                ResultException(ref result, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 返回ReturnModel<T>类
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="stroe"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public ReturnModel<T> GetRM<T>(string stroe, DbPars[] pars) where T : class, new()
        {
            ReturnModel<T> result = new ReturnModel<T>() { Data = new T() };
            try
            {
                // Unlike the ref-outputs overload, this one logs the procedure name and parameters
                // before connecting.
                LogBaseDAL("GetRM<T>", stroe, pars);
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Uses the SelectSqlStore overload without outputs, so output parameter values
                    // are not returned to the caller.
                    List<T> list = dbSqlOpr.SelectSqlStore<T>(stroe, pars);
                    ReturnModel<List<T>> ret = new ReturnModel<List<T>>() { Data = new List<T>() };
                    GetListResult(ref ret, list);


                    result.Success = ret.Success;
                    result.StatusNo = ret.StatusNo;
                    result.Message = ret.Message;
                    result.RecordCount = ret.RecordCount;
                    result.ExtInfo = ret.ExtInfo;
                    result.Data = ret?.Data?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                ResultException(ref result, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 执行DataSet查询返回 ReturnModel<string>
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public ReturnModel<string> Query(ProcessRMType type, string sqlStr, DbPars[] dbPars)
        {
            // Data starts as an empty string. If the query yields no first row, GetStringResult is
            // never called and the result keeps its initial state.
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                DataSet ds = null;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Here only ProcessRMType.SQL means command text; any other type runs as a
                    // stored procedure, with the default CommData.SQLTimeOut.
                    if (type == ProcessRMType.SQL)
                    {
                        ds = ToSelectSql(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        ds = ToSelectStore(sqlStr, dbPars, dbSqlOpr);
                    }
                    //取第一个Table的第一行的数据
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0] != null)
                    {
                        // Only the cell at row 0, column 0 of the first table is read. A DBNull
                        // cell turns into an empty string, which GetStringResult treats like a
                        // missing row and marks DB_RESULT_NULL.
                        string ret = ds?.Tables[0]?.Rows[0][0]?.ToString();
                        GetStringResult(ref result, ret);
                    }
                }
            }
            catch (Exception ex)
            {
                // The statement text is stored with the exception before it is rethrown.
                ResultException(ref result, sqlStr, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 执行DataSet查询返回 ReturnModel<DataSet>
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <param name="timeOut">执行时间单位（分钟）</param>
        /// <returns></returns>
        public ReturnModel<DataSet> SelectSqlByDataSet(ProcessRMType type, string sqlStr, DbPars[] dbPars, int timeOut)
        {
            // Data stays null unless the query completes. The whole DataSet, every table, is
            // returned without checking rows, so an empty result is not flagged as DB_RESULT_NULL.
            ReturnModel<DataSet> result = new ReturnModel<DataSet>() { Data = null };
            try
            {
                DataSet ds = null;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        // timeOut is passed unchanged to IDbSqlOpr.SelectSqlByDataSet, which
                        // decides how it is applied.
                        ds = ToSelectSql(sqlStr, dbPars, dbSqlOpr, timeOut);
                    }
                    else
                    {
                        ds = ToSelectStore(sqlStr, dbPars, dbSqlOpr, timeOut);
                    }
                }
                // Assigned after the using block has disposed the operator. A DataSet keeps its
                // rows in memory, so it stays usable without the connection.
                result.Data = ds;
            }
            catch (Exception ex)
            {
                ResultException(ref result, sqlStr, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 执行DataSet查询返回 ReturnModel<DataSet>
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <param name="isExecLongTime">是否长时间执行 0：否  1：是</param>        
        /// <returns></returns>
        public ReturnModel<DataSet> SelectSqlByDataSet(ProcessRMType type, string sqlStr, DbPars[] dbPars, string isExecLongTime = "0")
        {
            // Only the exact string "1" selects CommData.SQLTimeOut2. "0", null or any other text
            // falls back to CommData.SQLTimeOut.
            if (isExecLongTime == "1")
            {
                return SelectSqlByDataSet(type, sqlStr, dbPars, CommData.SQLTimeOut2);
            }
            else
            {
                return SelectSqlByDataSet(type, sqlStr, dbPars, CommData.SQLTimeOut);
            }
        }

        /// <summary>
        /// 指定实体的List<T>(ProcessRMType.SQL 执行语句;ProcessRMType.SqlStore 存储过程.反射表结构创建实体)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public List<T> GetList<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars) where T : class
        {
            // Returns the plain list with no ReturnModel wrapper. Errors propagate to the caller
            // as thrown.
            List<T> result = new List<T>();
            try
            {
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Same branching as GetResult1: SqlStore runs a stored procedure, and anything
                    // else runs SQL text.
                    if (type == ProcessRMType.SqlStore)
                    {
                        result = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        result = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    // Returning inside the using block still disposes the operator before control
                    // leaves the method.
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 重新取实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">类型. 启环境是 ProcessRMType.SQL|ProcessRMType.SqlStore</param>
        /// <param name="sqlStr">SQL 语句或存储过程名</param>
        /// <param name="dbPars">参数</param>        
        /// <returns>查询返回数据实体</returns>
        public T ReGetModel<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars) where T : class
        {
            List<T> result = new List<T>();
            try
            {
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    // This method ignores ConnStr and reads the connection string from
                    // SystemCacheHelper.Current. When Current is null, the null-conditional
                    // assigns null to ConnectString.
                    dbSqlOpr.ConnectString = SystemCacheHelper.Current?.ConnectionString;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SqlStore)
                    {
                        result = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        result = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    // FirstOrDefault gives null for an empty list because T is a class; any rows
                    // after the first are dropped.
                    return result.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public T GetModel<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars) where T : class
        {
            // Same as ReGetModel, except that it connects with this instance's ConnStr.
            List<T> result = new List<T>();
            try
            {
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SqlStore)
                    {
                        result = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        result = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    return result.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取Sql 查询返回第一行第一列 并转化string对象
        /// </summary>
        /// <param name="type"></param>
        /// <param name="sqlStr"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public string GetModelStr(ProcessRMType type, string sqlStr, DbPars[] dbPars)
        {
            try
            {
                DataSet ds = null;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Same first-cell rule as Query, but the value is returned directly. A missing
                    // row gives string.Empty and a DBNull cell also gives an empty string, so
                    // callers cannot tell the two apart.
                    if (type == ProcessRMType.SQL)
                    {
                        ds = ToSelectSql(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        ds = ToSelectStore(sqlStr, dbPars, dbSqlOpr);
                    }
                    //取第一个Table的第一行的数据
                    if (ds != null && ds.Tables != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0] != null)
                    {
                        return ds?.Tables[0]?.Rows[0][0]?.ToString();
                    }
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// BulkCopy 批量入库
        /// </summary>
        /// <param name="Table">存放数据的DataTable</param>
        /// <param name="DestinationTableName">目标数据库表名</param>
        public void BulkInsert(DataTable Table, string DestinationTableName)
        {
            // Opens a SqlConnection directly whatever CurrDbModeltype says, so this path works
            // only against SQL Server.
            using (SqlConnection SqlConnection = new SqlConnection(ConnStr))
            {
                SqlConnection.Open();
                // No column mappings are added, so SqlBulkCopy matches DataTable columns to
                // destination columns by position.
                using (SqlBulkCopy SqlBulkCopy = new SqlBulkCopy(SqlConnection))
                {
                    // DestinationTableName is used as given; it is not passed through
                    // QuoteTableName as Delete does.
                    SqlBulkCopy.DestinationTableName = DestinationTableName;
                    try
                    {
                        //批量入库
                        Stopwatch myStopWath = new Stopwatch();
                        // The stopwatch times only WriteToServer. Its elapsed TimeSpan is written
                        // to the Pda log with the table name.
                        myStopWath.Start();
                        SqlBulkCopy.WriteToServer(Table);
                        LogWriter.Current.WriteText(AllowLogType.Pda, "BulkCopy DestinationTableName:" + DestinationTableName, "BulkCopy 耗时:" + myStopWath.Elapsed.ToString() + "秒");
                        return;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }
        /// <summary>
        /// BulkCopy 批量更新(先执行execSqlBefore再批量复制，最后执行execSqlAfter。)
        /// </summary>
        /// <param name="Table">存放数据的DataTable</param>
        /// <param name="DestinationTableName">目标数据库表名</param>
        /// <param name="execSqlBefore">批量复制之前执行：如cmd语句：set IDENTITY_INSERT AD_RecCarInfo on  语句</param>
        /// <param name="execSqlAfter">批量复制完成执行：如cmd语句：set IDENTITY_INSERT AD_RecCarInfo off 语句</param> 
        public void BulkInsertKeepNulls(DataTable Table, string DestinationTableName, string execSqlBefore, string execSqlAfter)
        {
            // bFirst records that execSqlBefore has run or was blank. The catch block uses it to
            // decide whether execSqlAfter is needed to undo that step.
            bool bFirst = false;
            using (SqlConnection SqlConnection = new SqlConnection(ConnStr))
            {
                SqlConnection.Open();
                try
                {
                    // The before-command runs on the same open connection as the bulk copy, so
                    // session settings it turns on, such as IDENTITY_INSERT, apply to the copy.
                    // CommandTimeout 30 is in seconds.
                    if (!string.IsNullOrWhiteSpace(execSqlBefore))
                    {
                        using (DbCommand cmd = SqlConnection.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = execSqlBefore;
                            cmd.CommandTimeout = 30;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //第一次执行过前执行命令
                    bFirst = true;

                    // KeepIdentity writes the source identity values instead of letting the server
                    // generate them. KeepNulls stores null for DBNull cells instead of column
                    // defaults. The null argument means no external transaction is used.
                    using (SqlBulkCopy SqlBulkCopy = new SqlBulkCopy(SqlConnection, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.KeepNulls, null))
                    {
                        SqlBulkCopy.DestinationTableName = DestinationTableName;

                        //批量更新
                        Stopwatch myStopWath = new Stopwatch();
                        myStopWath.Start();
                        // As in BulkInsert, with no column mappings the DataTable columns line up
                        // with the destination by position.
                        SqlBulkCopy.WriteToServer(Table);
                        LogWriter.Current.WriteText(AllowLogType.Pda, "BulkCopy DestinationTableName:" + DestinationTableName, "BulkCopy 耗时:" + myStopWath.Elapsed.ToString() + "秒");
                    }

                    // On the normal path the after-command runs only once the copy has succeeded;
                    // on failure the catch block runs it instead.
                    if (!string.IsNullOrWhiteSpace(execSqlAfter))
                    {
                        using (DbCommand cmd = SqlConnection.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = execSqlAfter;
                            cmd.CommandTimeout = 30;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    return;
                }
                catch (Exception ex)
                {
                    // On failure, execSqlAfter runs only if the before step had already finished,
                    // so a failing execSqlBefore does not trigger the after-command. The error is
                    // then logged and rethrown.
                    if (bFirst && !string.IsNullOrWhiteSpace(execSqlAfter))
                    {
                        using (DbCommand cmd = SqlConnection.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = execSqlAfter;
                            cmd.CommandTimeout = 30;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    LogWriter.Current.WriteEx(AllowLogType.Error, "BulkInsertKeepNulls", ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Insert, Update 或 Delete 语句执行 ReturnModel<string>
        /// </summary>
        /// <param name="type">类型. 启环境是 ProcessRMType.SQL|ProcessRMType.SqlStore</param>
        /// <param name="sqlOrSqlStore">SQL 语句或 SqlStore </param>
        /// <param name="pars">参数，没有为null</param>
        /// <returns>返回结果集成在 ReturnModel<string></returns>
        public ReturnModel<string> ProcessRM(ProcessRMType type, string sqlOrSqlStore, DbPars[] pars)
        {
            // Data starts as an empty string and is replaced by the affected-row count passed as
            // text to SuccessResult2. For example, 5 affected rows become "5".
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                int ret = 0;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // ProcessRMType.SQL runs command text and any other value runs a stored
                    // procedure. Both branches return the affected-row count from IDbSqlOpr.
                    if (type == ProcessRMType.SQL)
                    {
                        ret = ToExecuteSql(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    else
                    {
                        ret = ToExecuteSqlStore(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    // Success is marked whenever execution returns without throwing, even when 0
                    // rows were affected.
                    result.SuccessResult1().SuccessResult2(ret.ToString()).SuccessResult3($"成功").SuccessResult5("成功");
                }
            }
            catch (Exception ex)
            {
                ResultException(ref result, sqlOrSqlStore, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="sql">Sql语句</param>
        /// <param name="TimeOut">执行时间单位（分钟）</param>
        /// <returns>影响行数</returns>
        public ReturnModel<string> ProcessRM(string sql, int TimeOut)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                int ret = 0;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Runs sql as plain text with no parameters and no LogBaseDAL entry; TimeOut
                    // goes straight to ExecuteSqlCmd.
                    ret = ToExecuteSql(sql, TimeOut, dbSqlOpr);
                    result.SuccessResult1().SuccessResult2(ret.ToString()).SuccessResult3($"成功").SuccessResult5("成功");
                }
            }
            catch (Exception ex)
            {
                ResultException(ref result, sql, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="stroe">存储过程名称</param>
        /// <param name="pars">参数</param>
        /// <param name="ret">返回值</param>
        /// <returns></returns>
        public ReturnModel<string> ProcessRM(string stroe, DbPars[] pars, ref object[] ret)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                int rets = 0;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // ret is passed by reference to ExecuteSqlStore, which may fill it with the
                    // procedure's output values before the operator is disposed.
                    rets = dbSqlOpr.ExecuteSqlStore(stroe, pars, ref ret);
                }
                // The parameters are serialized to JSON for SuccessResult4. A null pars is
                // replaced by an empty array, so the text reads [] rather than null.
                result.SuccessResult1().SuccessResult2(rets.ToString()).SuccessResult3($"成功").SuccessResult4("BaseDaL.cs ", "ExecuteSqlStore stroe:" + stroe + " " + (JsonConvert.SerializeObject(pars == null ? new DbPars[] { } : pars)));
            }
            catch (Exception ex)
            {
                ResultException(ref result, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 执行Sql语句 返回DataSet
        /// </summary>
        /// <param name="sqlStr">Sql语句</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <param name="timeOut">执行时间单位（分钟）</param>
        /// <returns></returns>
        private DataSet ToSelectSql(string sqlStr, DbPars[] dbPars, IDbSqlOpr dbSqlOpr, int timeOut)
        {
            // Every DataSet query through these helpers is logged before it runs. CommandType.Text
            // marks sqlStr as a statement.
            LogBaseDAL("ToSelectSql", sqlStr, dbPars);
            return dbSqlOpr.SelectSqlByDataSet(sqlStr, CommandType.Text, dbPars, timeOut);
        }
        /// <summary>
        /// 执行Sql语句 返回DataSet
        /// </summary>
        /// <param name="sqlStr">Sql语句</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private DataSet ToSelectSql(string sqlStr, DbPars[] dbPars, IDbSqlOpr dbSqlOpr)
        {
            // The overload without a timeout uses CommData.SQLTimeOut.
            return ToSelectSql(sqlStr, dbPars, dbSqlOpr, CommData.SQLTimeOut);
        }

        /// <summary>
        /// 执行Store存储过程 返回DataSet
        /// </summary>
        /// <param name="store">Store名称</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <param name="TimeOut">执行时间单位（分钟）</param>
        /// <returns></returns>
        private DataSet ToSelectStore(string store, DbPars[] dbPars, IDbSqlOpr dbSqlOpr, int TimeOut)
        {
            LogBaseDAL("ToSelectStore", store, dbPars);
            // CommandType.StoredProcedure makes store a procedure name rather than a statement.
            return dbSqlOpr.SelectSqlByDataSet(store, CommandType.StoredProcedure, dbPars, TimeOut);
        }
        /// <summary>
        /// 执行Store存储过程 返回DataSet
        /// </summary>
        /// <param name="store">Store名称</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private DataSet ToSelectStore(string store, DbPars[] dbPars, IDbSqlOpr dbSqlOpr)
        {
            return ToSelectStore(store, dbPars, dbSqlOpr, CommData.SQLTimeOut);
        }

        /// <summary>
        /// 执行Store存储过程 返回List<T> 反射表结构
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="stroe">Store名称</param>
        /// <param name="pars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private List<T> ToSelectSqlStore<T>(string stroe, DbPars[] pars, IDbSqlOpr dbSqlOpr) where T : class
        {
            LogBaseDAL("ToSelectSqlStore", stroe, pars);
            // Rows are mapped to T inside SelectSqlStore; how columns bind to members is decided
            // there.
            return dbSqlOpr.SelectSqlStore<T>(stroe, pars);
        }

        /// <summary>
        /// 执行Sql语句 返回List<T> 反射表结构
        /// </summary>
        /// <typeparam name="T">实体类</typeparam>
        /// <param name="strSql">Sql语句</param>
        /// <param name="pars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private List<T> ToSelectSqlCmd<T>(string strSql, DbPars[] pars, IDbSqlOpr dbSqlOpr) where T : class
        {
            LogBaseDAL("ToSelectSqlCmd", strSql, pars);
            // Text counterpart of ToSelectSqlStore: it logs, then hands the statement to
            // SelectSqlCmd.
            return dbSqlOpr.SelectSqlCmd<T>(strSql, pars);
        }

        /// <summary>
        /// 执行Sql语句 返回影响行数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="pars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private int ToExecuteSql(string strSql, DbPars[] pars, IDbSqlOpr dbSqlOpr)
        {
            LogBaseDAL("ToExecuteSql", strSql, pars);
            // strSql.ToString() returns the same string. A null strSql throws
            // NullReferenceException here before reaching the operator.
            return dbSqlOpr.ExecuteSqlCmd(strSql.ToString(), pars);
        }

        /// <summary>
        /// 执行Sql语句 返回影响行数
        /// </summary>
        /// <param name="strSql">Sql语句</param>
        /// <param name="TimeOut">执行时间单位（分钟）</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns></returns>
        private int ToExecuteSql(string strSql, int TimeOut, IDbSqlOpr dbSqlOpr)
        {
            // This path makes no LogBaseDAL call, unlike the parameterised overload.
            return dbSqlOpr.ExecuteSqlCmd(strSql.ToString(), TimeOut);
        }

        /// <summary>
        /// 执行存储过程 返回影响行数
        /// </summary>
        /// <param name="sqlStore">存储过程名</param>
        /// <param name="pars">参数</param>
        /// <param name="dbSqlOpr">链接通道操作对象</param>
        /// <returns>影响行数</returns>
        private int ToExecuteSqlStore(string sqlStore, DbPars[] pars, IDbSqlOpr dbSqlOpr)
        {
            LogBaseDAL("ToExecuteSqlStore", sqlStore, pars);
            // Returns the affected-row count reported by ExecuteSqlStore after logging the
            // procedure call.
            return dbSqlOpr.ExecuteSqlStore(sqlStore, pars);
        }

        /// <summary>
        /// Insert, Update 或 Delete 语句执行 ReturnModel<string>
        /// </summary>
        /// <param name="connectString">数据库连接</param>
        /// <param name="type">类型. 启环境是 ProcessRMType.SQL|ProcessRMType.SqlStore</param>
        /// <param name="sqlOrSqlStore">SQL 语句或 SqlStore</param>
        /// <param name="pars">参数集合</param>
        /// <returns>返回结果集成在 ReturnModel<string></returns>
        public ReturnModel<string> ProcessRM(string connectString, ProcessRMType type, string sqlOrSqlStore, DbPars[] pars)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            try
            {
                int ret = 0;
                using (var dbSqlOpr = DbInstance.Create(CurrDbModeltype))
                {
                    // Uses the connectString argument instead of ConnStr, so one instance can
                    // write to another database without changing its own state.
                    dbSqlOpr.ConnectString = connectString;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        ret = ToExecuteSql(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    else
                    {
                        ret = ToExecuteSqlStore(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    // Unlike the other ProcessRM overloads, this one also passes the statement
                    // text to SuccessResult4.
                    result.SuccessResult1().SuccessResult2(ret.ToString()).SuccessResult3($"成功").SuccessResult4("BaseDaL.cs", "ProcessRM:sqlOrSqlStore:" + sqlOrSqlStore + " ").SuccessResult5("成功");
                }
            }
            catch (Exception ex)
            {
                ResultException(ref result, sqlOrSqlStore, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 根据sheet_no 删除表中的记录
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="tablename"></param>
        public ReturnModel<string> Delete(string sheet_no, string tablename)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            StringBuilder strSql = new StringBuilder();
            try
            {
                // The table name is quoted as an identifier through QuoteTableName because
                // identifiers cannot be bound as parameters, while sheet_no is bound as @sheet_no.
                // The text reads "delete from   [name] where 1=1 and sheet_no=@sheet_no".
                strSql.Append("delete from   " + QuoteTableName(tablename));
                strSql.Append(" where 1=1 ");
                strSql.Append("and sheet_no=@sheet_no");
                // sheet_no is sent as a VarChar parameter of size 50.
                DbPars[] dbParam = {
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@sheet_no", Value=sheet_no},
                    };
                // The raw sheet_no and table name go to the Pda log before the delete runs,
                // whether or not it later succeeds.
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheet_no + ", tablename:" + tablename);

                // Delegates to ProcessRM with the SQL type, so ProcessRM's result is returned.
                // Every row with that sheet_no is deleted, and when none match, success is still
                // reported with a count of 0.
                return ProcessRM(ProcessRMType.SQL, strSql.ToString(), dbParam);
            }
            catch (Exception ex)
            {
                ResultException(ref result, strSql.ToString(), ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }

        /// <summary>
        /// 表名按标识符引用（支持 schema.table 多段名称）
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string QuoteTableName(string tableName)
        {
            // QuoteIdentifier wraps each part in square brackets and doubles any closing bracket
            // inside it. Example: "dbo.[My]]Tab]" splits into "dbo" and "[My]]Tab]"; the second
            // part is unwrapped to "My]Tab", giving "[dbo].[My]]Tab]". A null tableName throws on
            // Split.
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                return string.Join(".", tableName.Split('.').Select(p =>
                {
                    string part = p.Trim();
                    // Parts already in brackets are unwrapped first and their doubled ]] turned
                    // back into ], so quoting them again does not produce [[name]].
                    if (part.Length >= 2 && part.StartsWith("[") && part.EndsWith("]"))
                    {
                        part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                    }
                    return builder.QuoteIdentifier(part);
                }).ToArray());
            }
        }

        /// <summary>
        /// 日志功能 打印传入方法的参数
        /// </summary>
        /// <param name="tilte"></param>
        /// <param name="parmStr"></param>
        /// <param name="dbPars"></param>
        public void LogBaseDAL(string tilte, string parmStr, DbPars[] dbPars)
        {
            // Builds one log line of name=value pairs with no separator; for example, @a=1 and
            // @b=x give "@a=1@b=x". A null value prints as nothing after the equals sign, and a
            // null dbPars logs "dbPars is null" instead.
            if (dbPars != null)
            {
                StringBuilder pars = new StringBuilder();
                if (dbPars != null)
                {
                    foreach (var item in dbPars)
                    {
                        pars.Append(String.Format("{0}={1}", item.ParameterName, item.Value));
                    }
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, tilte + ":" + parmStr, "dbPars:" + pars.ToString());
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, tilte + ":" + parmStr, "dbPars is null");
            }
        }
        /// <summary>
        /// 装配返回结果ReturnModel<List<T1>　result　</T1>
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <param name="result"></param>
        /// <param name="ret"></param>
        public void GetListResult<T1>(ref ReturnModel<List<T1>> result, List<T1> ret)
        {
            // A null result is replaced by a fresh one. Because it is passed by ref, the caller's
            // variable then refers to the new object.
            if (result == null)
            {
                result = new ReturnModel<List<T1>>() { Data = new List<T1>() };
            }
            // Any non-empty list counts as success, with ret.Count passed to SuccessResult6; 4
            // rows give 4. Null and empty both become DB_RESULT_NULL with an empty list and a
            // count of 0.
            if (ret != null && ret.Count > 0)
            {
                result.SuccessResult1().SuccessResult2(ret).SuccessResult3("GetListResult<T1> 执行成功").SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("成功").SuccessResult6(ret.Count);
            }
            else
            {
                result.CommonResult1(ReturnEnum.DB_RESULT_NULL).CommonResult2(new List<T1>()).CommonResult3("返回记录为空").CommonResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name).CommonResult5("返回记录为空").CommonResult6(0);
            }
        }

        /// <summary>
        /// 装配ReturnModel<string>
        /// </summary>
        /// <param name="result"></param>
        /// <param name="ret"></param>
        protected void GetStringResult(ref ReturnModel<string> result, string ret)
        {
            if (result == null)
            {
                result = new ReturnModel<string>() { Data = "" };
            }
            // Whitespace-only text counts as empty, so "  " yields DB_RESULT_NULL just like null.
            // On success only SuccessResult2 is called, leaving the other fields as they were.
            if (!string.IsNullOrWhiteSpace(ret))
            {
                result.SuccessResult2(ret);
            }
            else
            {
                result.CommonResult1(ReturnEnum.DB_RESULT_NULL).CommonResult2("").CommonResult3("返回记录为空").CommonResult4("BaseDaL.cs", "GetStringResult").CommonResult5("");
            }
        }

        /// <summary>
        /// 装配结果异常ReturnModel<R>
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="result"></param>
        /// <param name="sql"></param>
        /// <param name="ex"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        public void ResultException<R>(ref ReturnModel<R> result, string sql, Exception ex, string className, string methodName)
        {
            // result is not null-checked here. Each caller in this class passes the object it
            // created before its try block.
            result.ExceptionResult1().ExceptionResult2(ex, className, methodName).ExceptionResult3("异常").ExceptionResult4(sql);
        }

        /// <summary>
        /// 返回值封装输出
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="result"></param>
        /// <returns></returns>
        public Stream Result<R>(R result)
        {
            // Dates are written as yyyy-MM-dd HH:mm:ss through IsoDateTimeConverter, and the JSON
            // is indented.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string json = JsonConvert.SerializeObject(result, Formatting.Indented, timeConverter);

            // Encoding.UTF8.GetBytes adds no byte-order mark. The MemoryStream built over the
            // array starts at position 0, so it can be read immediately.
            return new MemoryStream(Encoding.UTF8.GetBytes(json));
        }
        /// <summary>
        /// 返回值封装输出 无Log
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="result"></param>
        /// <returns></returns>
        public Stream ResultNoLog<R>(R result)
        {
            // Same serialization as Result: indented JSON, the same date format, and a UTF-8
            // MemoryStream starting at position 0.
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string json = JsonConvert.SerializeObject(result, Formatting.Indented, timeConverter);

            return new MemoryStream(Encoding.UTF8.GetBytes(json));
        }

        /// <summary>
        /// 将查询数据写入到csv文件
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="timeout"></param>
        /// <param name="FileName"></param>
        /// <param name="maxRows"></param>
        /// <param name="lastRowData"></param>
        /// <returns></returns>
        public virtual bool WriteCSVFlie(string sqlCmd, int timeout, string FileName, out int maxRows, out string lastRowData)
        {
            // All the work is delegated to IDbSqlOpr.WriteCSVFlie, which sets maxRows and
            // lastRowData. The method returns true whenever that call does not throw; errors
            // propagate to the caller.
            using (IDbSqlOpr dbSqlOpr = DbInstance.Create(CurrDbModeltype))
            {
                dbSqlOpr.ConnectString = ConnStr;
                dbSqlOpr.Open();
                dbSqlOpr.WriteCSVFlie(sqlCmd, timeout, FileName, out maxRows, out lastRowData);
                return true;
            }
        }

        /// <summary>
        /// 获取表主键列名并带是否自增
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public virtual DataSet GetTablePrimaryColumnsWithIdentity(string table)
        {
            // Reads the catalog views syscolumns, sysobjects, sysindexkeys and sysindexes,
            // returning one row per column of the user table named @table. Each row carries the
            // column's IsIdentity flag and keyno, which is its position in the primary key or 0
            // when it is not a key column. Ordering by the raw c.keyno puts non-key columns (null
            // keyno) first, then key columns in key order.
            string sqlCmd = @"SELECT a.colorder,a.name,COLUMNPROPERTY(a.id,a.name,'IsIdentity')IsIdentity,isnull(c.keyno,0)keyno
                    FROM syscolumns a
                    inner join sysobjects b on a.id=b.id and b.xtype='U' and b.name<>'dtproperties'
                    left join sysindexkeys c on c.id = a.id and c.colid=a.colid and c.indid=(select indid from sysindexes where name=(SELECT name FROM sysobjects where xtype='PK' and parent_obj=a.id))
                    where b.name=@table
                    order by c.keyno";

            using (IDbSqlOpr dbSqlOpr = DbInstance.Create(CurrDbModeltype))
            {
                dbSqlOpr.ConnectString = ConnStr;
                dbSqlOpr.Open();
                // The table name is bound as a VarChar(100) parameter, and the timeout is fixed at
                // 30 instead of coming from CommData.
                return dbSqlOpr.SelectSqlByDataSet(sqlCmd, CommandType.Text, new DbPars[] {
                        new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=100,ParameterName="@table", Value=table }
                     }, 30);
            }
        }
    }
}
