/*
 * Runs queries and commands against a database through IDbSqlOpr objects made by
 * DbInstance.Create, and hands back ReturnModel wrappers, plain lists, single objects or strings.
 * Each public method opens its own operator in a using block, sets its connection string,
 * dispatches on ProcessRMType to the private To* helpers (which log, then call the operator) and
 * shapes the result. The connection comes from one of three places: CheckProduct, which for
 * SqlServer under product code "15" looks up and caches a per-customer string in a static
 * DataloadCheck; the ConnStr property; or a string the caller passes in. Every public method
 * rethrows errors except the custId overload of GetRMList, and the ReturnModel methods hand the
 * exception to ResultException first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using DbModelType = JalvaRen.Middleware.Common.Component.Data.Model.DbModelType;
using System.Reflection;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// DBHelper
    /// </summary>
    public class DBHelper : AbsDBHelper
    {
        #region 单例
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static DBHelper instanse = null;

        /// <summary>
        /// 单例获取
        /// </summary>
        public static DBHelper Instance
        {
            get
            {
                // Created on the first read; later reads return the same object, so a ReConnStr
                // set on it applies to every caller that goes through Instance.
                if (instanse == null)
                {
                    instanse = new DBHelper();
                }

                return instanse;
            }
        }

        /// <summary>
        /// 创建一个新的实例
        /// </summary>
        /// <returns></returns>
        public static DBHelper Create()
        {
            // A fresh helper whose ReConnStr starts empty, so it uses the default connection until
            // the caller sets one.
            return new DBHelper();
        }
        #endregion
        
        #region 连接串读取
        /// <summary>
        /// 替换用的数据库连接
        /// </summary>
        public string ReConnStr { get; set; }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public string ConnStr
        {
            get
            {
                // Default connection from the system cache; it is null when
                // SystemCacheHelper.Current is null.
                var nomalstr= SystemCacheHelper.Current?.ConnectionString;
                // A null or an empty ReConnStr both fall back to the default; any other value
                // wins, e.g. ReConnStr "x" gives "x" whatever the cache holds.
                if(string.IsNullOrEmpty(ReConnStr))
                {
                    return nomalstr;
                }

                return ReConnStr;
            }
        }

        #endregion

        #region 特殊产品加载字符串
        /// <summary>
        /// Map from customer id to connection string. Both accessors lock on the instance, so the
        /// one static copy can be read and written by concurrent calls.
        /// </summary>
        public class DataloadCheck
        {
            private Dictionary<string, string> _checkDic = new Dictionary<string, string>();

            /// <summary>
            /// Adds the key or overwrites its value, so for a repeated key the last write wins.
            /// </summary>
            public void SetCheck(string key, string checkVal)
            {
                lock (this)
                {
                    if (!_checkDic.ContainsKey(key))
                    {
                        _checkDic.Add(key, checkVal);
                    }
                    else
                    {
                        _checkDic[key] = checkVal;
                    }
                }
            }

            /// <summary>
            /// Returns null for a key never set; CheckProduct reads that null as "not looked up
            /// yet".
            /// </summary>
            public string GetCheck(string key)
            {
                string val = null;
                lock (this)
                {
                    if (_checkDic.ContainsKey(key))
                    {
                        val = _checkDic[key];
                    }
                }

                return val;
            }
        }
        /// <summary>
        /// Static, so one cache serves Instance and every helper made by Create. Entries are never
        /// removed, only overwritten by SetCheck.
        /// </summary>
        private static DataloadCheck _dataloadCheck = new DataloadCheck();
        /// <summary>
        /// Returns the connection for this call: the customer's own for SqlServer calls under
        /// product code "15", else ConnStr. It sets nothing on the instance, so calls on the shared
        /// Instance for different customers do not see each other's connection.
        /// </summary>
        public string CheckProduct(DbModelType dbModeltype, string custId)
        {
            if (dbModeltype == DbModelType.SqlServer)
            {
                // Any other product code, or any database type but SqlServer, goes straight to
                // ConnStr at the end.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    var check = _dataloadCheck.GetCheck(custId);
                    // A miss triggers a database lookup; a hit returns the stored string without
                    // touching the database.
                    if (check == null)
                    {
                        long bossCustId;
                        // An id that is not a whole number returns ConnStr.
                        if (!long.TryParse(custId, out bossCustId))
                        {
                            return ConnStr;
                        }
                        // The id is put into the text only after parsing to long, e.g. custId
                        // "0042" becomes "BossCustId=42".
                        string strsql = @"select * from CustomerDB where BossCustId=" + bossCustId;
                        // ReGetModel reads the default cached connection, not ReConnStr, so the
                        // customer table is always looked up there; only the first matching row is
                        // used.
                        CustomerDBResp client = ReGetModel<CustomerDBResp>(ProcessRMType.SQL, strsql, new DbPars[] { }, DbModelType.SqlServer);
                        // With no matching row nothing is cached and ConnStr is returned below, so
                        // the next call for this id repeats the lookup.
                        if (client != null)
                        {
                            // Removes the OLE DB provider prefix before storing, e.g.
                            // "Provider=SQLOLEDB.1;Data Source=..." becomes "Data Source=...", so
                            // the cache holds the stripped form.
                            client.ServerLinkStr = client.ServerLinkStr.Replace(@"Provider=SQLOLEDB.1;", "");

                            _dataloadCheck.SetCheck(custId, client.ServerLinkStr);

                            return client.ServerLinkStr;
                        }
                    }
                    else {
                        // Reads the cache entry again; a stored empty string is returned as it is,
                        // not replaced by ConnStr.
                        var val = _dataloadCheck.GetCheck(custId);
                        return val;
                    }
                   
                }
            }
            return ConnStr;
        }
        #endregion


        #region 获取对象集合
        /// <summary>
        /// 获取list
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="stroe">执行Sql语句或sql Sore</param>
        /// <param name="pars">参数</param>
        /// <param name="dbModeltype">数据库类型</param>
        /// <returns></returns>
        public virtual ReturnModel<List<T>> GetRMList<T>(ProcessRMType type, string stroe, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="") where T : class
        {
            // Data starts as an empty list rather than null.
            ReturnModel<List<T>> rm = new ReturnModel<List<T>>() { Data = new List<T>() };
            try
            {
                List<T> ts = null;
                // Each call gets its own operator, disposed at the end of the using block even
                // when the query throws.
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    // Gives the customer's connection when there is one, else ConnStr.
                    string connStr = CheckProduct(dbModeltype, custId);

                    // The connection string is set before Open, and the query runs on the opened
                    // operator.
                    dbSqlOpr.ConnectString =connStr;
                    dbSqlOpr.Open();
                    ts = GetResult1<T>(type, stroe, pars, dbSqlOpr);
                    GetListResult(ref rm, ts);

                }
            }
            catch (Exception ex)
            {
                // No rethrow here, unlike the other public methods: the exception goes to
                // ResultException with rm and the query text, and rm is returned to the caller.
                this.ResultException(ref rm, stroe, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            return rm;
        }
        private List<T> GetResult1<T>(ProcessRMType type, string stroe, DbPars[] pars, IDbSqlOpr dbSqlOpr)
            where T : class
        {
            List<T> ts;
            // SqlStore runs stroe as a stored procedure; every other ProcessRMType value runs it
            // as command text.
            if (type == ProcessRMType.SqlStore)
            {
                ts = ToSelectSqlStore<T>(stroe, pars, dbSqlOpr);
            }
            else
            {
                ts = ToSelectSqlCmd<T>(stroe, pars, dbSqlOpr);
            }

            return ts;
        }
        /// <summary>
        /// 获取list
        /// </summary>
        /// <param name="stroe">执行Sql语句或sql Sore</param>
        /// <param name="pars">参数</param>
        /// <param name="outputs">执行的输出对象</param>
        /// <param name="dbModeltype">数据库类型</param>
        /// <returns></returns>
        public ReturnModel<List<T>> GetRMList<T>(string stroe, DbPars[] pars, ref object[] outputs, DbModelType dbModeltype = DbModelType.SqlUseServer2) where T : class
        {
            // This overload takes no custId and does not call CheckProduct. It reads ConnStr, so it
            // uses the ReConnStr the caller set, or the default connection.
            ReturnModel<List<T>> rm = new ReturnModel<List<T>>() { Data = new List<T>() };
            try
            {

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Always runs a stored procedure, and outputs is passed by ref so values the
                    // procedure sets come back in the caller's array. The LogBaseDAL call made by
                    // the private helpers is skipped on this path.
                    var ts=dbSqlOpr.SelectSqlStore<T>(stroe, pars,ref outputs);
                    GetListResult(ref rm, ts);
                }
            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, stroe, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                // After ResultException the exception is rethrown, so callers get the error rather
                // than rm.
                throw ex;
            }
            return rm;
        }
        #endregion

        #region  获取对象
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="stroe">执行Sql语句或sql Sore</param>
        /// <param name="pars">参数</param>
        /// <param name="outputs">执行的输出对象</param>
        /// <param name="dbModeltype">数据库类型</param>
        /// <returns></returns>
        public ReturnModel<T> GetRM<T>(string stroe, DbPars[] pars, ref object[] outputs, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="") where T : class,new()
        {
            // Data starts as a new T but is replaced below by the first row, or by null.
            ReturnModel<T> rm = new ReturnModel<T>() { Data = new T() };
            try
            {

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    string connStr = CheckProduct(dbModeltype, custId);
                    dbSqlOpr.ConnectString = connStr;
                    dbSqlOpr.Open();
                    // Runs stroe as a stored procedure only, with outputs filled through ref.
                    var ts = dbSqlOpr.SelectSqlStore<T>(stroe, pars, ref outputs);
                    // Uses GetListResult to build the list result, then copies its status fields
                    // onto the single-object rm.
                    var rm2 = new ReturnModel<List<T>>() { Data = new List<T>() };
                    GetListResult(ref rm2, ts);
                    rm.Success = rm2.Success;
                    rm.StatusNo = rm2.StatusNo;
                    rm.Message = rm2.Message;
                    rm.RecordCount = rm2.RecordCount;
                    rm.ExtInfo = rm2.ExtInfo;
                    // Only the first row is kept. With no rows Data becomes null, not the new T()
                    // set above, so callers must check for null.
                    rm.Data = rm2?.Data?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, stroe, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="stroe">执行Sql语句或sql Sore</param>
        /// <param name="pars">参数</param>
        /// <param name="dbModeltype">数据库类型</param>
        /// <returns></returns>
        public ReturnModel<T> GetRM<T>(string stroe, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="") where T : class, new()
        {
            ReturnModel<T> rm = new ReturnModel<T>() { Data = new T() };
            try
            {

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    string connStr = CheckProduct(dbModeltype, custId);
                    dbSqlOpr.ConnectString = connStr;
                    dbSqlOpr.Open();
                    // Same path as the ref-outputs overload, but with no output parameters.
                    var ts = dbSqlOpr.SelectSqlStore<T>(stroe, pars);
                    var rm2 = new ReturnModel<List<T>>() { Data = new List<T>() };
                    GetListResult(ref rm2, ts);
                    rm.Success = rm2.Success;
                    rm.StatusNo = rm2.StatusNo;
                    rm.Message = rm2.Message;
                    rm.RecordCount = rm2.RecordCount;
                    rm.ExtInfo = rm2.ExtInfo;
                    rm.Data = rm2?.Data?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, stroe, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }
        #endregion

        #region Query
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlStr">sql</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public ReturnModel<string> Query(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="")
        {
            // Data starts as "" so an empty result gives "" rather than null.
            ReturnModel<string> rm = new ReturnModel<string>() { Data = "" };
            try
            {
                DataSet qs = null;

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    string connStr = CheckProduct(dbModeltype, custId);
                    dbSqlOpr.ConnectString = connStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        qs = ToSelectSql(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        qs = ToSelectStore( sqlStr, dbPars, dbSqlOpr);
                    }
                    // Returns early when there is no table, no rows or no first row;
                    // GetStringResult is not called then, so rm keeps Data "".
                    if (!(qs != null && qs.Tables != null && qs.Tables.Count > 0 && qs.Tables[0] != null
                        && qs.Tables[0].Rows != null && qs.Tables[0].Rows.Count > 0
                        && qs.Tables[0].Rows[0] != null))
                    {
                        return rm;
                    }

                    // Only the first column of the first row is read, e.g. a count query returning
                    // 7 gives "7"; a DBNull cell becomes "".
                    var result = qs?.Tables[0]?.Rows[0][0]?.ToString();
                    GetStringResult(ref rm, result);

                }
            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, sqlStr, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlStr">sql</param>
        /// <param name="dbPars">参数</param>
        /// <returns></returns>
        public ReturnModel<DataSet> SelectSqlByDataSet(ProcessRMType type, string sqlStr, DbPars[] dbPars)
        {
            // Data stays null if the query throws; the exception is rethrown in that case anyway.
            ReturnModel<DataSet> rm = new ReturnModel<DataSet>() { Data = null };
            try
            {
                DataSet qs = null;
                // Always SqlUseServer2 and ConnStr, since there is no dbModeltype or custId
                // parameter.
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(DbModelType.SqlUseServer2))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        qs = ToSelectSql(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {

                        qs = ToSelectStore( sqlStr, dbPars, dbSqlOpr);
                    }
                }
                // Assigned after the using block ends; the DataSet is returned as the operator
                // built it.
                rm.Data = qs;
            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, sqlStr, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }
        /// <summary>
        /// 获取链表
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlStr">sql</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public List<T> GetList<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlUseServer2) where T : class
        {
            // No customer lookup here; ConnStr is the ReConnStr the caller set, or the default
            // connection.
            List<T> list = new List<T>();

            try
            {
                // Unlike GetRMList, returns the plain list and lets exceptions propagate without
                // ResultException.
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SqlStore)
                    {
                        list = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);

                    }
                    else
                    {
                        list = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    return list;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same as GetModel, but bound to SystemCacheHelper's connection and ignoring ReConnStr.
        /// CheckProduct uses it for the customer lookup, and it never calls CheckProduct itself.
        /// </summary>
        public T ReGetModel<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlUseServer2) where T : class
        {
            List<T> list = new List<T>();

            try
            {
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = SystemCacheHelper.Current?.ConnectionString;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SqlStore)
                    {
                        list = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);

                    }
                    else
                    {
                        list = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    // Null when the query returns no rows.
                    return list?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlStr">sql</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public T GetModel<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlUseServer2) where T : class
        {
            List<T> list = new List<T>();

            try
            {
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    // Uses ConnStr, so a ReConnStr set on this helper applies. The result is the
                    // first row or null.
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SqlStore)
                    {
                        list = ToSelectSqlStore<T>(sqlStr, dbPars, dbSqlOpr);

                    }
                    else
                    {
                        list = ToSelectSqlCmd<T>(sqlStr, dbPars, dbSqlOpr);
                    }

                    return list?.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlStr">sql</param>
        /// <param name="dbPars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public string GetModelStr(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlUseServer2)
        {

            try
            {
                DataSet qs = null;
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        qs = ToSelectSql(sqlStr, dbPars, dbSqlOpr);
                    }
                    else
                    {
                        qs = ToSelectStore(sqlStr, dbPars, dbSqlOpr);
                    }
                    // Same first-cell rule as Query, but returns the bare string, and "" when
                    // there is no row.
                    if (qs != null && qs.Tables != null && qs.Tables.Count > 0 && qs.Tables[0] != null
                        && qs.Tables[0].Rows != null && qs.Tables[0].Rows.Count > 0
                        && qs.Tables[0].Rows[0] != null)
                    {
                        return qs?.Tables[0]?.Rows[0][0]?.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 常规增删改
        /// <summary>
        /// 增删改
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlOrSqlStore">sql或sqlstore</param>
        /// <param name="pars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public override ReturnModel<string> ProcessRM(ProcessRMType type, string sqlOrSqlStore, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="")
        {
            // Overrides the base ProcessRM. The int returned by the execute call goes to
            // SuccessResult2 as a string, e.g. 3 becomes "3".
            ReturnModel<string> rm = new ReturnModel<string>() { Data = "" };
            try
            {
                int i = 0;

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    string connStr = CheckProduct(dbModeltype, custId);
                    dbSqlOpr.ConnectString = connStr;
                    dbSqlOpr.Open();
                    // Here the test is on SQL, while GetResult1 and GetList test SqlStore, so a
                    // ProcessRMType value other than these two runs as a stored procedure here and
                    // as text there.
                    if (type == ProcessRMType.SQL)
                    {
                        
                        i = this.ToExecuteSql(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    else
                    {
                        i = this.ToExecuteSqlStore(sqlOrSqlStore, pars, dbSqlOpr);
                    }

                    // The success chain records the executed text under the label "BaseDaL.cs".
                    rm.SuccessResult1().SuccessResult2(i.ToString())
                        .SuccessResult3("成功")
                        .SuccessResult4("BaseDaL.cs", "ProcessRM:sqlOrSqlStore:" +
                        sqlOrSqlStore +
                        " ").SuccessResult5("成功");
                }

            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, sqlOrSqlStore, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }

        /// <summary>
        /// 增删改
        /// </summary>
        /// <param name="stroe">sql或sqlstore</param>
        /// <param name="pars">参数</param>
        /// <param name="ret">结果</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public ReturnModel<string> ProcessRM(string stroe, DbPars[] pars, ref object[] ret, DbModelType dbModeltype = DbModelType.SqlUseServer2,string custId="")
        {
            ReturnModel<string> rm = new ReturnModel<string>() { Data = "" };
            try
            {
                int i = 0;

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    string connStr = CheckProduct(dbModeltype, custId);
                    dbSqlOpr.ConnectString = connStr;
                    dbSqlOpr.Open();             

                        // Always a stored procedure, with no LogBaseDAL call. ret is passed by ref
                        // so output values come back to the caller.
                        i = dbSqlOpr.ExecuteSqlStore(stroe, pars,ref ret);                  

                    rm.SuccessResult1().SuccessResult2(i.ToString())
                        .SuccessResult3("成功")
                        .SuccessResult4("BaseDaL.cs ", "ExecuteSqlStore stroe:" +
                        stroe +
                        " "+JsonConvert.SerializeObject(pars??new DbPars[0]));
                }

            }
            catch (Exception ex)
            {
                this.ResultException(ref rm, stroe, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }

      

        private DataSet ToSelectSql(string sqlStr, DbPars[] dbPars, IDbSqlOpr dbSqlOpr)
        {
            // Text command with CommData.SQLTimeOut2 as the timeout; ToSelectStore differs only in
            // using CommandType.StoredProcedure.
            return (dbSqlOpr.SelectSqlByDataSet(sqlStr, CommandType.Text, dbPars, CommData.SQLTimeOut2));
        }

        private DataSet ToSelectStore(string store, DbPars[] dbPars, IDbSqlOpr dbSqlOpr)
        {
            return (dbSqlOpr.SelectSqlByDataSet(store, CommandType.StoredProcedure,dbPars, CommData.SQLTimeOut2));
        }

    

        private List<T> ToSelectSqlStore<T>(string stroe, DbPars[] pars, IDbSqlOpr dbSqlOpr)
            where T : class
        {
           
            // Logged before the call, so a query that throws has still been logged.
            LogBaseDAL("ToSelectSqlStore", stroe, pars); 
            return (dbSqlOpr.SelectSqlStore<T>(stroe, pars));
        }

        private List<T> ToSelectSqlCmd<T>(string strSql, DbPars[] pars, IDbSqlOpr dbSqlOpr)
            where T : class
        {
         
            LogBaseDAL("ToSelectSqlCmd", strSql, pars); 
            return (dbSqlOpr.SelectSqlCmd<T>(strSql, pars));
        }

        /// <summary>
        /// The int from ExecuteSqlCmd is passed back unchanged and becomes the Data of ProcessRM.
        /// </summary>
        private int ToExecuteSql(string strSql, DbPars[] pars, IDbSqlOpr dbSqlOpr)
        {
         
            LogBaseDAL("ToExecuteSql", strSql, pars); 
            
            return (dbSqlOpr.ExecuteSqlCmd(strSql.ToString(), pars));
        }

        private int ToExecuteSqlStore(string sqlStore, DbPars[] pars, IDbSqlOpr dbSqlOpr)
        {
           
            LogBaseDAL("ToExecuteSqlStore", sqlStore, pars);
            
            return (dbSqlOpr.ExecuteSqlStore(sqlStore, pars));
        }

        /// <summary>
        /// 增删改
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="sqlOrSqlStore">sql或sqlstore</param>
        /// <param name="pars">参数</param>
        /// <param name="dbModeltype">类型</param>
        /// <returns></returns>
        public ReturnModel<string> ProcessRM(string connectString, ProcessRMType type, string sqlOrSqlStore, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlUseServer2)
        {
            ReturnModel<string> rm = new ReturnModel<string>() { Data = "" };
            try
            {
                int i = 0;

                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    // connectString is used exactly as given; neither ConnStr nor CheckProduct is
                    // consulted, so a null or empty value goes straight to the operator.
                    dbSqlOpr.ConnectString = connectString;
                    dbSqlOpr.Open();
                    if (type == ProcessRMType.SQL)
                    {
                        i = ToExecuteSql(sqlOrSqlStore, pars, dbSqlOpr);
                    }
                    else
                    {
                        i = ToExecuteSqlStore(sqlOrSqlStore, pars, dbSqlOpr);
                    }

                    rm.SuccessResult1().SuccessResult2(i.ToString())
                        .SuccessResult3("成功")
                        .SuccessResult4("BaseDaL.cs", "ProcessRM:sqlOrSqlStore:" +
                        sqlOrSqlStore +
                        " ").SuccessResult5("成功");
                }
               
            }
            catch (Exception ex)
            {
                // Same error handling as the other ProcessRM overloads: record in rm, then
                // rethrow.
                this.ResultException(ref rm, sqlOrSqlStore, ex, GetType().ToString(),
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
            return rm;
        }


        #endregion

    }
    
}
