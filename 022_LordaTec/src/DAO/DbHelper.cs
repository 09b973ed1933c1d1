using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace LordaTec.DAO
{
    /// <summary>
    /// SQL Server 访问，连接串取自 appSettings 的 LordaTecConnectionString
    /// </summary>
    public static class DbHelper
    {
        public const string ConnectionStringKey = "LordaTecConnectionString";

        public static string ConnectionString
        {
            get
            {
                string conn = ConfigurationManager.AppSettings[ConnectionStringKey];
                if (string.IsNullOrEmpty(conn))
                {
                    throw new ConfigurationErrorsException("appSettings 缺少数据库连接串 " + ConnectionStringKey);
                }
                return conn;
            }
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
                adapter.Fill(dt);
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
