/*
 * Runs the daily table backup of ErpDBTableBakAndRestoreJob against a SQLite file and checks the
 * pages it reads, the CSV it writes and the zips it uploads. Helpers derived from AbsHelper report
 * the key columns and turn each paged "select top n" into SQLite's "limit n", recording every
 * query; DBHelperCreator hands the job that helper. Each test seeds the job's static config cache
 * and singleton, points the upload URLs at FileUploadServiceStub and opens the window with
 * JobTimeCloud. Dispose puts those statics back and removes the files left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using JalvaRen.Middleware.Common.Component.Data.Imp;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Job.Imp;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part013
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, which these tests need because they
    /// change static fields of the job, its config and Config.
    /// </summary>
    [Collection("Part008 shared state")]
    public class ErpDBTableBakTests : IDisposable
    {
        /// <summary>BaseDb's CSV writer (WriteCSVFlie) over a SQLite connection.</summary>
        private class SqliteDb : BaseDb
        {
            /// <summary>
            /// Gives BaseDb a SQLite connection and its connection string; the caller opens it
            /// before writing.
            /// </summary>
            public SqliteDb(string conn)
            {
                _sqlCon = new SQLiteConnection();
                ConnectString = conn;
            }

            /// <summary>
            /// Parameter conversion throws: the backup queries seen here carry their key values
            /// inside the SQL text, so any call with parameters would end the test with an error.
            /// </summary>
            protected override DbParameter[] ConvertDbParameter(DbPars[] dbPars)
            {
                throw new NotSupportedException();
            }

            protected override DbParameter ConvertDbParameter(DbPars dbPar)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>The shop database as the backup sees it: the key columns and the rows of a SQLite table.</summary>
        private class RowsHelper : AbsHelper
        {
            public readonly List<string> Selects = new List<string>();
            public string Conn;

            /// <summary>
            /// Reports two columns out of colorder: "id" with IsIdentity 1 and keyno 1, and "name"
            /// with keyno 0; as asserted below, the job orders and pages by id alone.
            /// </summary>
            public override DataSet GetTablePrimaryColumnsWithIdentity(string table)
            {
                var t = new DataTable();
                t.Columns.Add("colorder", typeof(int));
                t.Columns.Add("name");
                t.Columns.Add("IsIdentity", typeof(int));
                t.Columns.Add("keyno", typeof(int));
                t.Rows.Add(2, "name", 0, 0);
                t.Rows.Add(1, "id", 1, 1);
                var ds = new DataSet();
                ds.Tables.Add(t);
                return ds;
            }

            /// <summary>
            /// Records each command, then runs it through SqliteDb so that BaseDb's own writer
            /// produces the file and returns maxRows and lastRowData to the job.
            /// </summary>
            public override bool WriteCSVFlie(string sqlCmd, int timeout, string FileName, out int maxRows, out string lastRowData)
            {
                Selects.Add(sqlCmd);
                // SQL Server's "top n" as SQLite's "limit n"
                Match m = Regex.Match(sqlCmd, @"^select top (\d+) (.*)$");
                var db = new SqliteDb(Conn);
                db.Open();
                return db.WriteCSVFlie("select " + m.Groups[2].Value + " limit " + m.Groups[1].Value, timeout, FileName, out maxRows, out lastRowData);
            }
        }

        /// <summary>A table keyed on two columns, a then b.</summary>
        private class TwoKeyRowsHelper : RowsHelper
        {
            /// <summary>
            /// Both a and b are key columns, keyno 1 then 2, and neither is an identity, so paging
            /// must compare the whole pair.
            /// </summary>
            public override DataSet GetTablePrimaryColumnsWithIdentity(string table)
            {
                var t = new DataTable();
                t.Columns.Add("colorder", typeof(int));
                t.Columns.Add("name");
                t.Columns.Add("IsIdentity", typeof(int));
                t.Columns.Add("keyno", typeof(int));
                t.Rows.Add(1, "a", 0, 1);
                t.Rows.Add(2, "b", 0, 2);
                var ds = new DataSet();
                ds.Tables.Add(t);
                return ds;
            }
        }

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder for the
        /// SQLite file.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t013_" + Guid.NewGuid().ToString("N"));
        private readonly FileUploadServiceStub _files = new FileUploadServiceStub();

        /// <summary>
        /// The job's config list and its singleton are static; the tests set and clear them by
        /// reflection.
        /// </summary>
        private static readonly FieldInfo ConfigCache = typeof(ErpDBTableBakAndRestoreConfigJson).GetField("_instrance", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo InstanceField = typeof(ErpDBTableBakAndRestoreJob).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string _url1 = Config.ToInitiateMultipartUpload, _url2 = Config.ToUploadParts, _url3 = Config.ToCompleteUploadPart;

        /// <summary>
        /// Puts back the statics the test sets. The config goes into the job's cache, not into
        /// XML\: under Mono a new file lands in the first folder whose name matches "XML" in any
        /// case (the Xml\ that other parts use, when it exists), while the job looks in XML\ only.
        /// </summary>
        public void Dispose()
        {
            var job = InstanceField.GetValue(null);
            if (job != null)
            {
                // a pending tick finds no timer and does nothing
                typeof(ErpDBTableBakAndRestoreJob).GetField("_timer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(job, null);
            }
            // Clearing the singleton and the config cache lets the next test's GetInstance call
            // and config seed start from nothing.
            InstanceField.SetValue(null, null);
            ConfigCache.SetValue(null, null);
            ErpDBTableBakAndRestoreJob.DBHelperCreator = AbsHelper.CreateDBHelper;
            Config.ToInitiateMultipartUpload = _url1;
            Config.ToUploadParts = _url2;
            Config.ToCompleteUploadPart = _url3;
            // Removes the CSV and zip files the job left in DBBack; the t013_ prefix also matches
            // the t013_k_ files.
            string back = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBBack");
            foreach (string zip in Directory.Exists(back) ? Directory.GetFiles(back, "t013_*") : new string[0])
            {
                File.Delete(zip);
            }
            _files.Dispose();
            // Pooled SQLite connections can still hold shop.db open, which would make the folder
            // delete below fail.
            SQLiteConnection.ClearAllPools();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public void DailyBackup_PagesByTheKeyAfterTheLastRow_WritesEachPageAsTabCsv_AndUploadsItZipped()
        {
            Directory.CreateDirectory(_dir);
            var helper = new RowsHelper { Conn = "data source=" + Path.Combine(_dir, "shop.db") };
            using (var con = new SQLiteConnection(helper.Conn))
            {
                con.Open();
                // Five rows: row 2's name holds a space and row 3's is null, to show how both come
                // out in the CSV.
                new SQLiteCommand("create table t013(id integer primary key, name text);" +
                    "insert into t013 values(1,'a');insert into t013 values(2,'b b');insert into t013 values(3,null);insert into t013 values(4,'d');insert into t013 values(5,'e');", con).ExecuteNonQuery();
            }
            // the config as read from XML\ErpDBTableBakAndRestore.json (see Dispose for why not the file)
            ConfigCache.SetValue(null, new List<ErpDBTableBakAndRestoreConfigJson> { new ErpDBTableBakAndRestoreConfigJson { ProductCode = ",p013,", Tables = new[] { "t013" } } });
            InstanceField.SetValue(null, null);
            Config.ToInitiateMultipartUpload = _files.Host + "/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload";
            Config.ToUploadParts = _files.Host + "/api/FileTrans/FileUploadAliyun/UploadParts";
            Config.ToCompleteUploadPart = _files.Host + "/api/FileTrans/FileUploadAliyun/CompleteUploadPart";
            // The job gets this helper for whatever connection string it passes in.
            ErpDBTableBakAndRestoreJob.DBHelperCreator = conn => helper;
            // p013 is the product code that the cached config lists as ",p013,", with t013 as its
            // one table.
            var job = ErpDBTableBakAndRestoreJob.GetInstance("Data Source=127.0.0.1,1;Connect Timeout=1", 13, "B13", "p013");
            // A page size of 2 splits the five rows into pages of ids 1–2, 3–4 and 5.
            typeof(ErpDBTableBakAndRestoreJob).GetField("_pageSize", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(job, 2);

            // the cloud opens the backup window a minute ago
            using (new JobTimeCloud("[{\"JobType\":\"ErpDBTableBakAndRestoreJob\",\"Interval\":\"" + DateTime.Now.AddMinutes(-1).ToString("HH:mm:ss") + "\"}]"))
            {
                job.Start();
                // Waits up to 100 × 100 ms for three completed uploads, one per page, from the
                // timer's thread.
                for (int i = 0; i < 100 && _files.CompleteBodies.Count < 3; i++)
                {
                    Thread.Sleep(100);
                }
            }

            // After each full page the next query starts past the last key read, first 2 and then
            // 4; the third page returns one row, and no fourth query is expected after it.
            Assert.Equal(new[]
            {
                "select top 2 * from t013 order by id",
                "select top 2 * from t013 where id>'2'  order by id",
                "select top 2 * from t013 where id>'4'  order by id",
            }, helper.Selects);
            Assert.Equal(3, _files.CompleteBodies.Count);
            // Pages are numbered from 0, so the third upload carries t013_2.zip.
            Assert.Contains("t013_2.zip", _files.CompleteBodies[2]);
            string back = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBBack");
            // Only the zip stays; a page's CSV is gone once it has been zipped.
            Assert.False(File.Exists(Path.Combine(back, "t013_1.csv")));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(back, "t013_1.zip")))
            using (var reader = new StreamReader(zip.Entries.Single().Open(), Encoding.GetEncoding("gb2312")))
            {
                // Page t013_1 holds ids 3 and 4: a tab-separated header of column names, then the
                // rows, with the null name written as null.
                Assert.Equal("id\tname\n3\tnull\n4\td\n", reader.ReadToEnd().Replace("\r\n", "\n"));
            }
        }

        [Fact]
        public void DailyBackup_OfATwoColumnKey_PagesOnAfterTheLastRowsWholeKey()
        {
            Directory.CreateDirectory(_dir);
            var helper = new TwoKeyRowsHelper { Conn = "data source=" + Path.Combine(_dir, "shop.db") };
            using (var con = new SQLiteConnection(helper.Conn))
            {
                con.Open();
                // Keys (1,1), (1,2), (1,3), (2,1): after the page (1,1),(1,2), paging on a alone
                // past 1 would skip (1,3).
                new SQLiteCommand("create table t013_k(a integer, b integer, name text, primary key(a, b));" +
                    "insert into t013_k values(1,1,'a');insert into t013_k values(1,2,'b');insert into t013_k values(1,3,'c');insert into t013_k values(2,1,'d');", con).ExecuteNonQuery();
            }
            ConfigCache.SetValue(null, new List<ErpDBTableBakAndRestoreConfigJson> { new ErpDBTableBakAndRestoreConfigJson { ProductCode = ",p013,", Tables = new[] { "t013_k" } } });
            InstanceField.SetValue(null, null);
            Config.ToInitiateMultipartUpload = _files.Host + "/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload";
            Config.ToUploadParts = _files.Host + "/api/FileTrans/FileUploadAliyun/UploadParts";
            Config.ToCompleteUploadPart = _files.Host + "/api/FileTrans/FileUploadAliyun/CompleteUploadPart";
            ErpDBTableBakAndRestoreJob.DBHelperCreator = conn => helper;
            var job = ErpDBTableBakAndRestoreJob.GetInstance("Data Source=127.0.0.1,1;Connect Timeout=1", 13, "B13", "p013");
            typeof(ErpDBTableBakAndRestoreJob).GetField("_pageSize", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(job, 2);

            using (new JobTimeCloud("[{\"JobType\":\"ErpDBTableBakAndRestoreJob\",\"Interval\":\"" + DateTime.Now.AddMinutes(-1).ToString("HH:mm:ss") + "\"}]"))
            {
                // what a timer tick runs
                typeof(ErpDBTableBakAndRestoreJob).GetMethod("ErpDBTableBak", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(job, null);
            }

            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBBack", "t013_k_1.zip")))
            using (var reader = new StreamReader(zip.Entries.Single().Open(), Encoding.GetEncoding("gb2312")))
            {
                // The second page holds (1,3) and (2,1), so the query went past the whole pair
                // (1,2), not just past a=1.
                Assert.Equal("a\tb\tname\n1\t3\tc\n2\t1\td\n", reader.ReadToEnd().Replace("\r\n", "\n"));
            }
        }
    }
}
