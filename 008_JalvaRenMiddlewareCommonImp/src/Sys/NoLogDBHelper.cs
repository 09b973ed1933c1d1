/*
 * Runs queries against the database named by the inherited ConnStr, without the logging of the
 * base DBHelper path. Instance creates one shared helper on first use. The two public entry points
 * each create an IDbSqlOpr for the chosen database type, open it, and run either a stored
 * procedure or a plain SQL command depending on ProcessRMType. They then dispose it when the using
 * block ends. GetRMListNoLog wraps the rows in a ReturnModel, while GetModelNoLog returns only the
 * first row. The ToSelect methods only forward to an already opened IDbSqlOpr; the caller owns
 * opening and disposing it.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.Data;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// 不记录写日志的数据库助手类
    /// </summary>
    public class NoLogDBHelper : DBHelper
    {
        #region 静态变量
        /// <summary>
        /// 数据库助手类实例
        /// </summary>
        static NoLogDBHelper instanse;
        /// <summary>
        /// 获取数据库助手类实例
        /// </summary>
        public static NoLogDBHelper Instance
        {
            get
            {
                if (instanse == null)
                {
                    instanse = new NoLogDBHelper();
                }
                return instanse;
            }
        }
        #endregion
        #region 无日记记录 RM,处理包装返回带参数RM
        /// <summary>
        /// 无日记记录Linq调用proc无拼接查询返回List,处理包装返回带参数RM
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="type">处理类型枚举,[告知处理函数是哪种类型的调用方式,例:Linq调用proc无拼接的,]</param>
        /// <param name="stroe">sql调用串或者存储过程</param>
        /// <param name="pars">传递参数数组</param>
        /// <param name="dbModeltype">sql处理模型</param>
        /// <returns>返回结果带RM包装</returns>
        public ReturnModel<List<T>> GetRMListNoLog<T>(ProcessRMType type, string stroe, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlServer) where T : class
        {
            // Data starts as an empty list, so the model always carries a non-null list until
            // GetListResult fills it.
            ReturnModel<List<T>> returnModel = new ReturnModel<List<T>> { Data = new List<T>() };
            try
            {
                List<T> qLs = null;//保存查询结果 
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Only ProcessRMType.SqlStore runs a stored procedure. Every other value
                    // treats stroe as an SQL statement.
                    if (type == ProcessRMType.SqlStore)
                    {
                        qLs = ToSelectSqlStoreNolog<T>(stroe, pars, dbSqlOpr);//Sql查询
                    }
                    else//Sql语句
                    {
                        qLs = ToSelectSqlCmdNoLog<T>(stroe, pars, dbSqlOpr);//Sql查询
                    }
                    /*添加值到结果*/
                    GetListResult(ref returnModel, qLs);
                }
            }
            catch (Exception ex)
            {
                // ResultException records the failure on returnModel, but the exception is then
                // rethrown. Callers therefore receive the exception, not a model describing the
                // error.
                ResultException(ref returnModel, stroe, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;//抛出异常
            }
            return returnModel;
        }
        #endregion
        /// <summary>
        /// 无日记记录Linq调用proc 返回带包装与的RM带事务的,处理包装返回带参数RM
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="type">处理类型枚举,[告知处理函数是哪种类型的调用方式,例:Linq调用proc无拼接的]</param>
        /// <param name="stroe">sql调用串或者存储过程</param>
        /// <param name="pars">传递参数数组</param>
        /// <param name="dbModeltype">sql处理模型</param>
        /// <returns>返回结果带RM包装</returns>    
        public T GetModelNoLog<T>(ProcessRMType type, string sqlStr, DbPars[] dbPars, DbModelType dbModeltype = DbModelType.SqlServer) where T : class
        {
            List<T> qLs = new List<T>();//保存查询结果 
            try
            {
                using (IDbSqlOpr dbSqlOpr = DbInstance.Create(dbModeltype))
                {
                    dbSqlOpr.ConnectString = ConnStr;
                    dbSqlOpr.Open();
                    // Same branch as GetRMListNoLog: SqlStore runs a stored procedure, anything
                    // else runs the text as SQL.
                    if (type == ProcessRMType.SqlStore)
                    {
                        qLs = ToSelectSqlStoreNolog<T>(sqlStr, dbPars, dbSqlOpr);//Sql查询

                    }
                    else//Sql语句
                    {
                        qLs = ToSelectSqlCmdNoLog<T>(sqlStr, dbPars, dbSqlOpr);//Sql查询
                    }
                    // Returns the first row, or null when the query returns no rows, since T is a
                    // reference type. Extra rows are ignored.
                    return qLs.FirstOrDefault();
                }

            }
            catch (Exception ex)
            {
                // No ReturnModel is involved here, so any failure reaches the caller only as the
                // exception.
                throw ex;//抛出异常

            }

        }
        #region "对象-Boss数据表操作"
        #region ToSelect 查询
        /// <summary>
        /// 无拼接查询之SQL命令处理
        /// </summary>
        /// <typeparam name="T"> 泛型类</typeparam>
        /// <param name="strSql">要执行的sql语句或者存储过程名称</param>
        /// <param name="pars">sql执行参数</param>
        /// <param name="dbSqlOpr">数据库操作助手类</param>
        /// <returns>返回List集合带异常</returns>
        public List<T> ToSelectSqlCmdNoLog<T>(string strSql, DbPars[] pars, IDbSqlOpr dbSqlOpr) where T : class
        {
            List<T> list = new List<T>();//保存查询结果 
            //将查询结果保存到List集合         
            list = dbSqlOpr.SelectSqlCmd<T>(strSql, pars);
            return list;
        }
        /// <summary>
        /// 无拼接查询之存储过程处理
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="stroe">要执行的sql语句或者存储过程名称</param>
        /// <param name="pars">sql执行参数</param>
        /// <param name="dbSqlOpr">数据库操作助手类</param>
        /// <returns>返回List集合</returns>
        public List<T> ToSelectSqlStoreNolog<T>(string stroe, DbPars[] pars, IDbSqlOpr dbSqlOpr) where T : class
        {
            List<T> list = new List<T>();//保存查询结果
            // The name is passed as a stored procedure name together with the given parameters.
            list = dbSqlOpr.SelectSqlStore<T>(stroe, pars);
            return list;
        }
        #endregion
        #endregion
    }
}
