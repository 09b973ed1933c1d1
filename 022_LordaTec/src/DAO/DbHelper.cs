/*
 * Thin ADO.NET wrappers that open a new connection per call on the business connection string and
 * dispose it when done. Both query methods pass their parameters through CreateCommand, which
 * turns null values into DBNull. They detach the parameters after use, so one parameter array can
 * be passed again in a later call.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LordaTec.DAO
{
    /// <summary>
    /// SQL Server 访问，连接串为业务库连接（SystemCacheHelper.Current.ConnectionString，与 DBHelper.Instance 相同）
    /// </summary>
    public static class DbHelper
    {
        /// <summary>
        /// Read on every call, so each query uses the cache's current connection string.
        /// </summary>
        public static string ConnectionString
        {
            get { return JalvaRen.Middleware.Common.Imp.Sys.SystemCacheHelper.Current.ConnectionString; }
        }

        /// <summary>
        /// 执行查询，返回结果表
        /// </summary>
        public static DataTable ExecuteDataTable(string sql, SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(conn, sql, parameters))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                // Fill opens and closes the connection itself, so no Open is needed here.
                adapter.Fill(dt);
                // Detaches the parameters. A SqlParameter can belong to only one parameter
                // collection, so reusing it in another call would otherwise throw.
                cmd.Parameters.Clear();
            }
            return dt;
        }

        /// <summary>
        /// 执行查询，返回第一行第一列（无行时为null）
        /// </summary>
        public static object GetScalar(string sql, SqlParameter[] parameters)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(conn, sql, parameters))
            {
                conn.Open();
                // Returns null when no row comes back and DBNull when the first cell is NULL.
                object obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return obj;
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, string sql, SqlParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(sql, conn);
            cmd.CommandType = CommandType.Text;
            if (parameters != null)
            {
                foreach (SqlParameter p in parameters)
                {
                    // A parameter whose Value is null would be treated as not supplied, so it is
                    // set to DBNull. This changes the caller's parameter object.
                    if (p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }
    }
}
