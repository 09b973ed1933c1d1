/*
 * Joins the connection, query and write interfaces with IDisposable into the single type that
 * DbInstance hands out, and exposes the underlying DbConnection.
 */
using System;
using System.Data.Common;

namespace JalvaRen.Middleware.Common.Component.Data.Interface
{
    /// <summary>
    /// SQL数据库的全部操作：连接、查询、增删改；Dispose时关闭连接
    /// </summary>
    public interface IDbSqlOpr : IDbCommunication, IDbSelectOpr, IDbDmlOpr, IDisposable
    {
        DbConnection GetDbConnection();
    }
}
