/*
 * Turns a data reader into CSV text for the DbExport base class. It supplies a SQL Server
 * connection, writes the column names as an unquoted header line, and writes each row as quoted,
 * comma-separated fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// <para>
    /// Desc:标准CSV导出实现[需要导出带表头并且数据里面包含换行符等特殊字符的情形]
    /// </para>
    /// </summary>
    public class StandardCsvExport : DbExport, JalvaRen.Middleware.Data.MsSql.Interface.IDbExport
    {
        protected override System.Data.Common.DbConnection CreateDbConnection(string dbConfig = null)
        {
            // A null dbConfig falls back to the connection string cached in
            // SystemCacheHelper.Current.
            return new System.Data.SqlClient.SqlConnection(dbConfig ?? JalvaRen.Middleware.Common.Imp.Sys.SystemCacheHelper.Current.ConnectionString);
        }

        protected override string GenerateHeader(System.Data.IDataReader reader)
        {
            if (reader == null)
            {
                return string.Empty;
            }

            List<string> headerColumns = new List<string>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                headerColumns.Add(reader.GetName(i));
            }

            return string.Join(",", headerColumns);
        }

        protected override string GenerateRow(System.Data.IDataReader reader)
        {
            List<object> outputColumns = new List<object>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                var outputColumnsOne = reader.GetValue(i);
                // A NULL column arrives as DBNull, whose ToString is empty, so it becomes "". Line
                // breaks are removed rather than escaped, then the field is quoted with inner
                // quotes doubled. For example, a"b, CRLF, c becomes "a""bc".
                var outputColumnsOneStr = outputColumnsOne == null ? "" : outputColumnsOne.ToString().Replace("\r", "").Replace("\n", "").Trim();
                outputColumns.Add("\"" + outputColumnsOneStr.Replace("\"", "\"\"") + "\"");
            }

            return string.Join(",", outputColumns);
        }
    }
}
