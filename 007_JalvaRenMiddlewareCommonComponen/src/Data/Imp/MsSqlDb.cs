/*
 * Adapts BaseDb to SQL Server by creating a SqlConnection as the shared connection and turning
 * each DbPars into a SqlParameter. Both conversion overloads copy the same fields and replace a
 * null Value with DBNull.Value.
 */
using System;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using System.Data.SqlClient;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using System.Data.Common;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;


namespace JalvaRen.Middleware.Common.Component.Data.Imp
{
    /// <summary>
    /// Mssql数据库操作处理类
    /// </summary>
    class MsSqlDb : BaseDb, IDbSqlOpr
    {
        public MsSqlDb()
        {
            // The connection is created without a connection string, and Open supplies
            // ConnectString later.
            _sqlCon = new SqlConnection();
        }
        /// <summary>
        /// 将参数类型转换为对应类型
        /// </summary>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected override DbParameter[] ConvertDbParameter(DbPars[] dbPars)
        {
            // The output array has the same length and order as dbPars, so the parameters are
            // added in caller order.
            SqlParameter[] sqlPars = new SqlParameter[dbPars.Length];
            for (int i = 0; i < dbPars.Length; i++)
            {
                sqlPars[i] = new SqlParameter 
                { 
                    IsNullable = dbPars[i].IsNullable, 
                    Direction = dbPars[i].Direction, 
                    ParameterName=dbPars[i].ParameterName, 
                    Size = dbPars[i].Size, 
                    SqlDbType = dbPars[i].SqlDbType,
                    Value = dbPars[i].Value == null ? DBNull.Value : dbPars[i].Value
                };
            }
            return sqlPars;
        }
        protected override DbParameter ConvertDbParameter(DbPars dbPar)
        {
            // A null Value becomes DBNull.Value, because ADO.NET treats a null value as unset and
            // fails the call instead of sending SQL NULL.
            return new SqlParameter
            {
                IsNullable = dbPar.IsNullable,
                Direction = dbPar.Direction,
                ParameterName = dbPar.ParameterName,
                Size = dbPar.Size,
                SqlDbType = dbPar.SqlDbType,
                Value = dbPar.Value == null ? DBNull.Value : dbPar.Value
            };
        }

        /// <summary>
        /// This hands out the shared connection itself, so closing it outside BaseDb.Close leaves
        /// _isOpen stale.
        /// </summary>
        public DbConnection GetDbConnection()
        {
           return _sqlCon;
        }
    }
}
