/*
 * Declares the query side of database access: stored procedures returning object arrays shaped by
 * a Type list, raw DataSet queries, and generic overloads that map rows onto a class T. Each
 * family comes with and without a timeout, parameters and output values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace JalvaRen.Middleware.Common.Component.Data.Interface
{
    /// <summary>
    /// 查询操作
    /// </summary>
    public interface IDbSelectOpr
    {
        object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, ref object[] outputResVal);

        object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, int timeout, ref object[] outputResVal);

        DataSet SelectSqlByDataSet(string sqlCmd, CommandType cmdType, DbPars[] dbPars, int timeout);

        /// <summary>
        /// SelectSqlCmd takes SQL text while SelectSqlStore takes a stored procedure name, the same
        /// Cmd/Store split used in IDbDmlOpr.
        /// </summary>
        List<T> SelectSqlCmd<T>(string sqlCmd) where T : class;

        List<T> SelectSqlCmd<T>(string sqlCmd, int timeout) where T : class;

        List<T> SelectSqlCmd<T>(string sqlStore, DbPars[] dbPars) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore, int timeout) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars, ref object[] outputResVal) where T : class;

        List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal) where T : class;

        /// <summary>
        /// Here U receives the output values as a class object instead of an object array, matching
        /// the generic ExecuteSqlStore.
        /// </summary>
        List<T> SelectSqlStore<T, U>(string sqlStore, DbPars[] dbPars, ref U outputResVal) where T : class where U : class;

        List<T> SelectSqlStore<T, U>(string sqlStore, int timeout, DbPars[] dbPars, ref U outputResVal) where T : class where U : class;
    }
}
