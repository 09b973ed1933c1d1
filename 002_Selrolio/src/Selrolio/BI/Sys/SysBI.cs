/*
 * Runs ADO.NET work against a store's SQL Server business database and calls cloud endpoints. Most
 * queries are not fixed in code: ErpSql maps a product code to the name of a static string field
 * in SqlScript.SqlCmd and reads that field by reflection. Each public query treats a missing
 * script as nothing to do and returns true, null or a generated value. Query, Scalar and Execute
 * each open their own connection through CreateCommand. The backup section downloads and unzips
 * CSV pages per table; ErpDBTableRestore then backs up, truncates and bulk-loads each table,
 * reporting progress through static callbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using JalvaRen.Middleware.Data.MsSql.Imp;
using Selrolio.Lib.Helper;
using Selrolio.Model.Erp;
using Selrolio.Model.Sys;

namespace Selrolio.BI.Sys
{
    /// <summary>
    /// 业务库（SQL Server）与云端的系统操作。各产品读业务库的 SQL 为 Config\ErpItemSet.json 中该产品
    /// 所指的 SqlScript.SqlCmd 脚本，产品没有对应 SQL 时查询返回 null
    /// </summary>
    public static class SysBI
    {
        /// <summary>
        /// Resolved once, when the class is first used. It ends with a separator, so file names are
        /// appended directly.
        /// </summary>
        private static readonly string _dbRestoreDirectory = FileHelper.GetCurrentPath("DBRestore\\");

        /// <summary>
        /// Progress and completion callbacks for the restore form; each is invoked only when set.
        /// </summary>
        public static Action<string> ErpDBRestore_NoticeFormCallBack;
        public static Action<string, string> ErpDBRestore_FileDownloadCompleteCallBack;
        public static Action<string> ErpDBRestore_FileRestoreCompleteCallBack;

        #region 数据库
        /// <summary>
        /// 能否连上数据库
        /// </summary>
        public static bool TestConnection(string connStr)
        {
            try
            {
                using (var conn = new SqlConnection(connStr))
                {
                    conn.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SysLogHelper.Error(null, "数据库连接失败", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 服务器上的用户数据库，列 Name
        /// </summary>
        public static DataSet GetDataBaseNameList(string connStr)
        {
            // database_id 1 to 4 are SQL Server's system databases (master, tempdb, model, msdb),
            // so only user databases are listed.
            return Query(connStr, "select name as Name from sys.databases where database_id > 4 order by name", null);
        }

        /// <summary>
        /// 业务库是否为该产品（产品及版本）
        /// </summary>
        public static bool CheckConfigVersion(string productCode, string productCodeExt, string connStr)
        {
            // A product without a version script is accepted as matching.
            var sql = ErpSql(productCode, m => m.CheckVersionSql);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return true;
            }
            var ds = Query(connStr, sql, new Dictionary<string, object> { { "@ProductCode", productCode }, { "@ProductCodeExt", productCodeExt ?? string.Empty } });
            // A match means the script returned at least one row.
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 业务库是否仍为商户配置的产品；连不上数据库时抛出异常
        /// </summary>
        public static bool CheckHCMVersion(string productCode, string connStr)
        {
            var sql = ErpSql(productCode, m => m.CheckVersionSql);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return true;
            }
            // Same check as CheckConfigVersion, but always with an empty ProductCodeExt;
            // connection errors propagate to the caller.
            var ds = Query(connStr, sql, new Dictionary<string, object> { { "@ProductCode", productCode }, { "@ProductCodeExt", string.Empty } });
            return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// 写入业务库的序列号并返回；产品没有配置 SQL 时返回新生成的序列号
        /// </summary>
        public static string InsertUpdateSeriaNo(string productCode, string connStr, string serialNo)
        {
            // A blank serial is replaced by a new GUID written as 32 uppercase hex digits without
            // dashes.
            var newSerial = string.IsNullOrWhiteSpace(serialNo) ? Guid.NewGuid().ToString("N").ToUpper() : serialNo;
            var sql = ErpSql(productCode, m => m.InsertUpdateSeriaNoSql);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return newSerial;
            }
            // 脚本中的 '{0}' 为新序列号，作为参数传入
            var value = Scalar(connStr, sql.Replace("'{0}'", "@SerialNo"), new Dictionary<string, object> { { "@SerialNo", newSerial } });
            // No row or a NULL result falls back to the serial that was sent; otherwise the
            // database's value wins, trimmed.
            return string.IsNullOrWhiteSpace(value) ? newSerial : value.Trim();
        }

        public static OfflineBranchInfo QueryOfflineBranchInfoByConfig(string productCode, string connStr)
        {
            var sql = ErpSql(productCode, m => m.QueryOfflineBranchInfoSql);
            if (string.IsNullOrWhiteSpace(sql))
            {
                return null;
            }
            // Only the first row is used; an absent column or a NULL gives a null field through
            // Column.
            var ds = Query(connStr, sql, null);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            var row = ds.Tables[0].Rows[0];
            return new OfflineBranchInfo
            {
                BranchNo = Column(row, "BranchNo"),
                BranchName = Column(row, "BranchName"),
                BranchTel = Column(row, "BranchTel"),
                BranchAddres = Column(row, "BranchAddres"),
            };
        }

        public static string SelectBranchNoByConfig(string productCode, string connStr)
        {
            // Each of these lookups returns null when the product has no script, when the query
            // returns no row, or when the value is NULL.
            return ScalarByConfig(connStr, ErpSql(productCode, m => m.SelectBranchNoSql));
        }

        public static string SelectBranchTypeByConfig(string productCode, string connStr)
        {
            return ScalarByConfig(connStr, ErpSql(productCode, m => m.SelectBranchTypeSql));
        }

        public static string SelectCustName(string productCode, string connStr)
        {
            return ScalarByConfig(connStr, ErpSql(productCode, m => m.SelectCustNameSql));
        }

        public static string SelectOrganNo(string productCode, string connStr)
        {
            return ScalarByConfig(connStr, ErpSql(productCode, m => m.SelectOrganNoSql));
        }

        /// <summary>
        /// 在业务库登记本助手的运行状态（后台执行，失败只记日志）
        /// </summary>
        public static void InsertUpdateAssistanRun(string productCode, string connStr, string status)
        {
            var sql = ErpSql(productCode, m => m.InsertUpdateAssistanRunSql);
            // Nothing is written without a script or a connection string, for example when Stop
            // runs before any connection string exists.
            if (string.IsNullOrWhiteSpace(sql) || string.IsNullOrWhiteSpace(connStr))
            {
                return;
            }
            // Fire and forget: the caller, such as ServerCoreBI.Start while holding its lock, does
            // not wait on the database.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    Execute(connStr, sql, new Dictionary<string, object> { { "@Status", status }, { "@Rolled", CustConfigHelper.Rolled } });
                }
                catch (Exception ex)
                {
                    SysLogHelper.Error(null, "登记助手运行失败", ex.Message);
                }
            });
        }
        #endregion

        #region 云端
        /// <summary>
        /// 门店在云端配置的作业；调用失败返回 null
        /// </summary>
        public static List<JobTimeInfo> GetJobTimeInfo(SysLogChannel channel)
        {
            // Item1 reports whether the HTTP call succeeded and Item2 is the parsed body; both
            // must be good for data to be returned.
            var result = HttpHelper.PostHttp<KmmResult<List<JobTimeInfo>>>(channel, AppConfigHelper._baseUrl + "/api/base/ClientSync/GetJobTimeInfo", new { CustId = channel.custId, BranchNo = channel.branchNo });
            if (result.Item1 && result.Item2?.IsOk == true)
            {
                return result.Item2.data;
            }
            return null;
        }
        #endregion

        #region 业务表备份还原
        private class ErpDBTableBakFile
        {
            public string FileName { get; set; }
            public string DownloadUrl { get; set; }
        }

        /// <summary>
        /// 下载门店最近一次备份的业务表文件并解压到 DBRestore\temp
        /// </summary>
        public static void ErpDBTableDownload(int custId, string branchNo, string productCode)
        {
            // The product code is matched as ",code," inside the setting's text, so a setting
            // listing ",P1,P2," matches P2 but not P. The first match wins.
            var config = AppConfigHelper.GetErpDBTableBakSetInstrance()?.Where(x => x.ProductCode.Contains("," + productCode + ",")).FirstOrDefault();
            if (config == null)
            {
                Notice("没有该产品的备份设置");
                return;
            }
            Directory.CreateDirectory(_dbRestoreDirectory);
            // The branch number is escaped into the query string; a null one is sent empty.
            var res = HttpHelper.GetHttp(null, AppConfigHelper._LogUploadApiHost + string.Format("/api/FileTrans/FileUploadAliyun/GetErpDBTableBakAndRestoreFile?CustId={0}&BranchNo={1}", custId, Uri.EscapeDataString(branchNo ?? string.Empty)));
            if (!res.Item1)
            {
                Notice("数据下载异常");
                return;
            }
            var data = JsonHelper.ToJsonT<ReturnModel<List<ErpDBTableBakFile>>>(res.Item2);
            if (data == null || !data.Success || data.Data == null || data.Data.Count <= 0)
            {
                Notice("未找到本月最后一次的备份文件");
                return;
            }
            // Each file is handled in its own try, so one failure is reported and the other files
            // still download.
            foreach (var row in data.Data)
            {
                try
                {
                    // 文件名为 表名_页号.zip
                    if (string.IsNullOrWhiteSpace(row?.FileName) || row.FileName.Length < 6)
                    {
                        continue;
                    }
                    // Drops the last six characters, so "Orders_3.zip" gives "Orders", compared
                    // ignoring case. Files whose table is not in the product's list are skipped.
                    var dbtable = config.Tables.FirstOrDefault(x => string.Compare(row.FileName.Substring(0, row.FileName.Length - 6), x, true) == 0);
                    if (string.IsNullOrWhiteSpace(dbtable))
                    {
                        continue;
                    }
                    Notice("开始下载文件" + row.FileName);
                    if (HttpHelper.HttpDownload(row.DownloadUrl, _dbRestoreDirectory + row.FileName))
                    {
                        ErpDBRestore_FileDownloadCompleteCallBack?.Invoke(dbtable, row.FileName);
                        Notice("开始解压文件" + row.FileName);
                        // Unzips into DBRestore\temp, where ErpDBTableRestore looks for the CSV
                        // pages.
                        ZipHelper.UnZipFile(_dbRestoreDirectory + row.FileName, _dbRestoreDirectory + "temp");
                    }
                }
                catch (Exception ex)
                {
                    Notice("单表下载异常" + row.FileName + ":" + ex.Message);
                    SysLogHelper.Error(null, ex);
                }
            }
            Notice("下载操作结束");
        }

        /// <summary>
        /// 用 DBRestore\temp 下的 表名_页号.csv 还原业务表：先备份到 表名_yunshangbak 并清空，再逐页导入
        /// </summary>
        public static void ErpDBTableRestore(int custId, string branchNo, string productCode, string sqlConn)
        {
            var config = AppConfigHelper.GetErpDBTableBakSetInstrance()?.Where(x => x.ProductCode.Contains("," + productCode + ",")).FirstOrDefault();
            if (config == null)
            {
                Notice("没有该产品的备份设置");
                return;
            }
            foreach (var dbTable in config.Tables)
            {
                if (string.IsNullOrWhiteSpace(dbTable))
                {
                    continue;
                }
                try
                {
                    var first = Path.Combine(_dbRestoreDirectory, "temp", dbTable + "_0.csv");
                    // Backup and truncate happen only when page 0 exists, so a table without
                    // downloaded data is left untouched.
                    var isFileExist = File.Exists(first);
                    if (isFileExist)
                    {
                        Notice("开始备份" + dbTable + "到" + dbTable + "_yunshangbak，并清空");
                        // The backup table is created only if it is absent, so a later restore
                        // keeps the first backup, while the truncate runs every time. The
                        // existence check takes the name as a parameter; the DDL uses the
                        // bracket-quoted names.
                        var backupTable = "if not exists(select 1 from sysobjects where name = @BakName) begin select * into " + Quote(dbTable + "_yunshangbak") + " from " + Quote(dbTable) + "; end;truncate table " + Quote(dbTable) + ";";
                        Execute(sqlConn, backupTable, new Dictionary<string, object> { { "@BakName", dbTable + "_yunshangbak" } });
                    }
                    // Pages 0 to 14 load in order and loading stops at the first missing page;
                    // with _0, _1 and _3 present, only _0 and _1 are loaded.
                    for (int i = 0; i < 15; i++)
                    {
                        var filePath = Path.Combine(_dbRestoreDirectory, "temp", dbTable + "_" + i + ".csv");
                        if (!File.Exists(filePath))
                        {
                            break;
                        }
                        Notice("开始还原文件" + filePath);
                        BulkInsert(sqlConn, dbTable, ReadCsv(filePath));
                    }
                    // Completion is reported only for tables whose page 0 existed.
                    if (isFileExist)
                    {
                        ErpDBRestore_FileRestoreCompleteCallBack?.Invoke(dbTable);
                    }
                }
                catch (Exception ex)
                {
                    // A failing table is reported and logged, and the loop moves on to the next
                    // table.
                    Notice(dbTable + "表还原异常:" + ex.Message);
                    SysLogHelper.Error(null, ex);
                }
            }
            Notice("还原操作结束");
        }

        private static void Notice(string msg)
        {
            ErpDBRestore_NoticeFormCallBack?.Invoke(msg);
        }

        /// <summary>
        /// 读取 CSV：首行为列名，逗号分隔，双引号包裹的字段可含逗号和引号（""）
        /// </summary>
        private static DataTable ReadCsv(string path)
        {
            // All columns are string-typed and named from the header; BulkInsert maps them to
            // table columns by those names.
            var dt = new DataTable();
            using (var reader = new StreamReader(path, System.Text.Encoding.UTF8))
            {
                var header = reader.ReadLine();
                if (header == null)
                {
                    // An empty file gives a table with no columns and no rows.
                    return dt;
                }
                foreach (var col in SplitCsv(header))
                {
                    dt.Columns.Add(col);
                }
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    var fields = SplitCsv(line);
                    var row = dt.NewRow();
                    // Extra fields are ignored and missing ones stay DBNull; an empty field is
                    // stored as DBNull, not as an empty string.
                    for (int i = 0; i < dt.Columns.Count && i < fields.Count; i++)
                    {
                        row[i] = fields[i].Length == 0 ? (object)DBNull.Value : fields[i];
                    }
                    dt.Rows.Add(row);
                }
            }
            return dt;
        }

        /// <summary>
        /// Single-pass state machine. Inside quotes, "" adds one quote and a lone quote ends
        /// quoting; outside, a quote starts quoting and a comma ends the field. For example,
        /// a,"b,""c""", gives a, then b,"c", then an empty field.
        /// </summary>
        private static List<string> SplitCsv(string line)
        {
            var list = new List<string>();
            var sb = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (c == '"') { quoted = false; }
                    else { sb.Append(c); }
                }
                else if (c == '"') { quoted = true; }
                else if (c == ',') { list.Add(sb.ToString()); sb.Clear(); }
                else { sb.Append(c); }
            }
            // The last field is added after the loop, so a trailing comma or an empty line still
            // yields a final empty field.
            list.Add(sb.ToString());
            return list;
        }

        /// <summary>
        /// 触发器停用后批量导入，保留空值
        /// </summary>
        private static void BulkInsert(string connStr, string table, DataTable data)
        {
            using (var conn = new SqlConnection(connStr))
            {
                conn.Open();
                // Triggers are disabled so the load fires none of them; the finally block
                // re-enables them even when the copy fails.
                using (var cmd = new SqlCommand("alter table " + Quote(table) + " disable trigger all;", conn))
                {
                    cmd.ExecuteNonQuery();
                }
                try
                {
                    // KeepNulls writes DBNull as NULL instead of applying the column defaults.
                    using (var bulk = new SqlBulkCopy(conn, SqlBulkCopyOptions.KeepNulls, null))
                    {
                        bulk.DestinationTableName = Quote(table);
                        bulk.BulkCopyTimeout = 300;
                        foreach (DataColumn col in data.Columns)
                        {
                            // Mapped by name, so the CSV column order need not match the table's;
                            // a header name that the table lacks makes WriteToServer throw.
                            bulk.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                        }
                        bulk.WriteToServer(data);
                    }
                }
                finally
                {
                    using (var cmd = new SqlCommand("alter table " + Quote(table) + " enable trigger all;", conn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
        #endregion

        #region SQL
        private static DataSet Query(string connStr, string sql, Dictionary<string, object> parameters)
        {
            using (var conn = new SqlConnection(connStr))
            using (var cmd = CreateCommand(conn, sql, parameters))
            using (var da = new SqlDataAdapter(cmd))
            {
                var ds = new DataSet();
                // Fill opens and closes the connection itself, so Query never calls Open.
                da.Fill(ds);
                return ds;
            }
        }

        private static string Scalar(string connStr, string sql, Dictionary<string, object> parameters)
        {
            using (var conn = new SqlConnection(connStr))
            using (var cmd = CreateCommand(conn, sql, parameters))
            {
                conn.Open();
                var value = cmd.ExecuteScalar();
                // ExecuteScalar reads the first column of the first row. No row gives null and a
                // NULL column gives DBNull, and both are returned as null.
                return value == null || value == DBNull.Value ? null : Convert.ToString(value);
            }
        }

        private static string ScalarByConfig(string connStr, string sql)
        {
            return string.IsNullOrWhiteSpace(sql) ? null : Scalar(connStr, sql, null);
        }

        private static int Execute(string connStr, string sql, Dictionary<string, object> parameters)
        {
            using (var conn = new SqlConnection(connStr))
            using (var cmd = CreateCommand(conn, sql, parameters))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqlCommand CreateCommand(SqlConnection conn, string sql, Dictionary<string, object> parameters)
        {
            // Every command gets a 300-second timeout, the same as the bulk copy timeout.
            var cmd = new SqlCommand(sql, conn) { CommandTimeout = 300 };
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    // Null values become DBNull, so they are sent as SQL NULL rather than left
                    // unset.
                    cmd.Parameters.AddWithValue(p.Key, p.Value ?? DBNull.Value);
                }
            }
            return cmd;
        }

        /// <summary>
        /// 产品在 ErpItemSet.json 中所指的 SqlScript.SqlCmd 脚本；没有指定时返回 null
        /// </summary>
        private static string ErpSql(string productCode, Func<ErpItemSetModel, string> selector)
        {
            var set = AppConfigHelper.GetErpItemSet(productCode);
            var name = set == null ? null : selector(set);
            // The setting holds a field name: "X" reads the public static field SqlCmd.X. An
            // unknown name or a non-string field gives null.
            return string.IsNullOrWhiteSpace(name) ? null : typeof(SqlScript.SqlCmd).GetField(name)?.GetValue(null) as string;
        }

        /// <summary>
        /// 表名加方括号
        /// </summary>
        private static string Quote(string name)
        {
            // Closing brackets are doubled, so a]b becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }

        private static string Column(DataRow row, string name)
        {
            // A missing column or a NULL value gives null.
            return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? Convert.ToString(row[name]) : null;
        }
        #endregion
    }
}
