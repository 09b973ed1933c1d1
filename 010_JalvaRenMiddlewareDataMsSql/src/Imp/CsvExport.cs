/*
 * Writes query results as comma-separated text for the DbExport base: it opens a SQL Server
 * connection, emits one header line of column names and then one line of raw values per record.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 字符分割的实现文件
    /// </summary>
    public class CsvExport : DbExport, Interface.IDbExport
    {
        /// <summary>
        /// 产生db登录对象
        /// </summary>
        /// <returns></returns>
        protected override System.Data.Common.DbConnection CreateDbConnection(string dbConfig = null)
        {
            // A null dbConfig falls back to the cached default connection string.
            return new SqlConnection(dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig);
        }

        /// <summary>
        /// 产生头
        /// </summary>
        /// <returns></returns>
        protected override string GenerateHeader(IDataReader reader)
        {
            // A null reader yields an empty header instead of throwing.
            if (reader == null)
            {
                return string.Empty;
            }
            var list = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                list.Add(reader.GetName(i));
            }

            return string.Join(",", list);
        }

        /// <summary>
        /// 产生每一行
        /// </summary>
        /// <returns></returns>
        protected override string GenerateRow(IDataReader reader)
        {
            List<object> list = new List<object>();
            for (int i = 0; i < reader.FieldCount; ++i)
            {
                list.Add(reader.GetValue(i));
            }
            return string.Join(",", list);
        }

    }
}
