/*
 * The data layer's SQL and parameter building is tested without a database server: TestDataBase
 * and TestManage override CreateDb to hand back a RecordingDb, and TestDataBase also logs every
 * connection string it is asked for. Tests register BaseAppConfigItems in the shared
 * BaseAppConfigHelper under p010 product codes and write scripts to temp files; Dispose removes
 * exactly those items and files. Products with no matching item show the paths that return early
 * without asking CreateDb for a connection.
 */
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Imp;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part010
{
    /// <summary>
    /// The SQL and parameters the data layer builds, checked against a recording IDbSqlOpr (no server).
    /// </summary>
    public class DataMsSqlTests : IDisposable
    {
        /// <summary>
        /// Tracks the items added to the shared singleton, so Dispose removes these and leaves any
        /// others in place.
        /// </summary>
        private readonly List<BaseAppConfigItem> _added = new List<BaseAppConfigItem>();
        private readonly List<string> _files = new List<string>();

        public void Dispose()
        {
            _added.ForEach(n => BaseAppConfigHelper.Current.ConfigItems.Remove(n));
            _files.ForEach(File.Delete);
        }

        /// <summary>
        /// Writes the SQL to a unique temp file and returns its absolute path for use as a script
        /// URL.
        /// </summary>
        private string Script(string sql)
        {
            string path = Path.Combine(Path.GetTempPath(), "p010_" + Guid.NewGuid().ToString("N") + ".sql");
            File.WriteAllText(path, sql);
            _files.Add(path);
            return path;
        }

        private void AddItem(BaseAppConfigItem item)
        {
            BaseAppConfigHelper.Current.ConfigItems.Add(item);
            _added.Add(item);
        }

        [Fact]
        public void InsertUpdateSerialByConfig_FormatsSerialIntoProductScript_AndSkipsDbWithoutScript()
        {
            // The script's {0} is filled with the serial passed in, giving select 'ABC' Guid; the
            // Guid column of the first returned row is the result.
            AddItem(new BaseAppConfigItem { ProductCode = "p010s", InsertUpdateSeriaNoSqlUrl = Script("select '{0}' Guid") });
            var db = new TestDataBase();
            db.Fake.Rows.Add(new GetSeriaNoTempModel { Guid = "G-IN-DB" });

            Assert.Equal("G-IN-DB", db.InsertUpdateSerialByConfig("p010s", "Data Source=x", "ABC"));
            Assert.Equal("select 'ABC' Guid", db.Fake.Sql);
            // The connection string argument goes straight to CreateDb.
            Assert.Equal("Data Source=x", db.Configs.Single());

            db.InsertUpdateSerialByConfig("p010s");
            // With no serial a new GUID is formatted in: Substring(8, 36) skips the 8 characters
            // of select ' and takes a GUID's 36-character text. No connection string means
            // CreateDb gets null.
            Assert.True(Guid.TryParse(db.Fake.Sql.Substring(8, 36), out _));
            Assert.Null(db.Configs.Last());

            var none = new TestDataBase();
            // Without a config item for the product, the method returns an empty string before
            // creating any connection.
            Assert.Equal(string.Empty, none.InsertUpdateSerialByConfig("p010-none"));
            Assert.Empty(none.Configs);
        }

        [Fact]
        public void SelectAllBranchsFromHQ_UsesWxScriptOnlyForProductsWithCustNoUrl()
        {
            // Only the presence of InsertUpdateCustNoUrl matters here, and no file is written for
            // it; products that have it get the WX branch query, while others get the new one.
            AddItem(new BaseAppConfigItem { ProductCode = "p010w", InsertUpdateCustNoUrl = "SQL\\custno.sql" });
            var db = new TestDataBase();
            db.Fake.Rows.Add(new BranchInfoModel { BranchId = "01" });

            Assert.Equal("01", db.SelectAllBranchsFromHQ("p010w").Single().BranchId);
            Assert.Equal(SqlScript.SqlCmd.QueryWXAllBranchInfos, db.Fake.Sql);

            db.SelectAllBranchsFromHQ("p010-hq");
            Assert.Equal(SqlScript.SqlCmd.QueryNewAllBranchInfos, db.Fake.Sql);
        }

        [Fact]
        public void TestDataBaseName_ConnectsWithWindowsOrAccountLogin()
        {
            var db = new TestDataBase();
            // No user selects Windows login, and a user and password select SQL login;
            // GetDataBaseNameList connects to master and runs QueryDataBaseName, as the recorded
            // strings below show.
            Assert.True(db.TestDataBaseName("127.0.0.1", "shopdb"));
            Assert.True(db.TestDataBaseName("127.0.0.1", "shopdb", "sa", "pw"));
            db.GetDataBaseNameList("127.0.0.1");

            Assert.Equal(new[]
            {
                "Data Source=127.0.0.1;Integrated Security=True; Initial Catalog=shopdb",
                "Data Source=127.0.0.1;User ID=sa;Password=pw; Initial Catalog=shopdb",
                "Data Source=127.0.0.1;Integrated Security=True; Initial Catalog=master"
            }, db.Configs);
            Assert.Equal(SqlScript.SqlCmd.QueryDataBaseName, db.Fake.Sql);
        }

        [Fact]
        public void RowVersionScripts_TakeBranchAndTimestampAsParameters()
        {
            // The script tests @BranchNo for null, so one script serves both the overload with a
            // branch and the one without.
            string sql = "select count(1) Num from t where (@BranchNo is null or branch_no=@BranchNo) and ts>@TimeStamp";
            AddItem(new BaseAppConfigItem { ProductCode = "p010r", QueryCountRowVersion = Script(sql) });
            var db = new TestDataBase();
            db.Fake.Rows.Add(new CountRowVersion { Num = 7 });

            Assert.Equal(7, db.QueryCountRowVersion("p010r", "B01", "0x01"));
            Assert.Equal(sql, db.Fake.Sql);
            Assert.Equal("B01", db.Fake.Par("@BranchNo"));
            Assert.Equal("0x01", db.Fake.Par("@TimeStamp"));

            db.QueryCountRowVersion("p010r", "0x02");
            // The two-argument overload still sends @BranchNo, with a null value.
            Assert.Null(db.Fake.Par("@BranchNo"));
            Assert.Equal("0x02", db.Fake.Par("@TimeStamp"));

            var none = new TestDataBase();
            // No config item gives 0 and null without any connection.
            Assert.Equal(0, none.QueryCountRowVersion("p010-none", "B01", "0x01"));
            Assert.Null(none.QueryMaxRowVersion("p010-none"));
            Assert.Empty(none.Configs);
        }

        [Fact]
        public void ProductVariants_RunTheirFixedScript_OrReturnNullWhenTheProductHasNone()
        {
            var db = new TestDataBase();
            db.Fake.Rows.Add(new SelectBranchNoTempModel { TempBranchNo = "00" });
            // The WX variant runs its fixed script and returns TempBranchNo of the first row.
            Assert.Equal("00", db.SelectBranchNoByWX());
            Assert.Equal(SqlScript.SqlCmd.SelectBranchNoByWX, db.Fake.Sql);

            var none = new TestDataBase();
            // On a fresh instance these variants return null or an empty string without asking
            // CreateDb for a connection.
            Assert.Null(none.SelectBranchNoByZY());
            Assert.Null(none.SelectBranchTypeByCX());
            Assert.Null(none.QueryOfflineBranchInfo_MY());
            Assert.Equal(string.Empty, none.InsertUpdateSerialNoByCZZJ());
            Assert.Empty(none.Configs);
        }

        [Fact]
        public void GetZzgZfBranchInfo_PagesByRowNumber_AndReturnsTotal()
        {
            // GetZzgZfBranchInfo reads the total from the first table of the DataSet and the page
            // rows from the second.
            var manage = new TestManage();
            var count = new DataTable();
            count.Columns.Add("Total", typeof(int));
            count.Rows.Add(25);
            var page = new DataTable();
            page.Columns.Add("branch_no");
            page.Columns.Add("branch_name");
            page.Columns.Add("d_branchno");
            page.Rows.Add("003", "east", DBNull.Value);
            manage.Fake.DataSet = new DataSet();
            manage.Fake.DataSet.Tables.Add(count);
            manage.Fake.DataSet.Tables.Add(page);

            int total = 0;
            // The name is trimmed to ea; page 3 of size 10 gives StartRow (3 - 1) * 10 = 20 and
            // EndRow 3 * 10 = 30, both passed as long.
            ZzgZfBranchInfo row = manage.GetZzgZfBranchInfo(" ea ", 10, 3, null, ref total).Single();
            Assert.Equal(25, total);
            Assert.Equal("003", row.branch_no);
            // The DBNull in d_branchno maps to null.
            Assert.Null(row.d_branchno);
            Assert.Equal("ea", manage.Fake.Par("@BranchName"));
            Assert.Equal(20L, manage.Fake.Par("@StartRow"));
            Assert.Equal(30L, manage.Fake.Par("@EndRow"));

            // the start-up upload asks for everything in one page
            manage.GetZzgZfBranchInfo(null, int.MaxValue, 1, null, ref total);
            // A null name is sent as an empty string, and page 1 of size int.MaxValue spans 0 to
            // int.MaxValue.
            Assert.Equal("", manage.Fake.Par("@BranchName"));
            Assert.Equal(0L, manage.Fake.Par("@StartRow"));
            Assert.Equal((long)int.MaxValue, manage.Fake.Par("@EndRow"));
        }

        [Fact]
        public void AbsDBUpdateCreate_ChoosesByCustNoUrlThenProduct15()
        {
            AddItem(new BaseAppConfigItem { ProductCode = "p010u", InsertUpdateCustNoUrl = Script("") });

            AbsDBUpdate wx = AbsDBUpdate.Create("p010u");
            // An item with InsertUpdateCustNoUrl selects DBUpdateWXImp, and the factory copies the
            // product code onto it.
            Assert.IsType<DBUpdateWXImp>(wx);
            Assert.Equal("p010u", wx.ProductCode);
            // a blank script returns "" before any connection is opened
            Assert.Equal("", wx.InsertUpdateCustNo(1, "Data Source=127.0.0.1,1;Connect Timeout=1"));

            // This check runs only when no item is registered for 15, because a configured item
            // could pick a different implementation first.
            if (!BaseAppConfigHelper.Current.ConfigItems.Any(n => n.ProductCode == "15"))
            {
                AbsDBUpdate part = AbsDBUpdate.Create("15");
                Assert.IsType<DBUpdateMELROVANImp>(part);
                Assert.Equal("15", part.ProductCode);
            }

            AbsDBUpdate other = AbsDBUpdate.Create("p010-other");
            // A product that has no item and is not 15 gets DBUpdateDefaultImp, whose
            // InsertUpdateCustNo returns an empty string.
            Assert.IsType<DBUpdateDefaultImp>(other);
            Assert.Equal("", other.InsertUpdateCustNo(1));
        }

        /// <summary>
        /// Routes every connection through Fake and remembers each requested connection string in
        /// order.
        /// </summary>
        private class TestDataBase : DataBaseImp
        {
            public readonly RecordingDb Fake = new RecordingDb();
            public readonly List<string> Configs = new List<string>();

            protected override IDbSqlOpr CreateDb(string dbConfig)
            {
                Configs.Add(dbConfig);
                return Fake;
            }
        }

        /// <summary>
        /// Same routing for DataManage, without recording connection strings.
        /// </summary>
        private class TestManage : DataManage
        {
            public readonly RecordingDb Fake = new RecordingDb();

            protected override IDbSqlOpr CreateDb(string dbConfig)
            {
                return Fake;
            }
        }

        /// <summary>
        /// Records the last command and its parameters; returns the rows or DataSet it was given.
        /// </summary>
        private class RecordingDb : IDbSqlOpr
        {
            /// <summary>
            /// Rows may mix objects of several types; Select&lt;T&gt; filters them with OfType, so
            /// each query returns only rows of its own type.
            /// </summary>
            public readonly List<object> Rows = new List<object>();
            public DataSet DataSet;
            /// <summary>
            /// Sql and Pars are overwritten by each command, so assertions see only the last one.
            /// </summary>
            public string Sql;
            public DbPars[] Pars;

            /// <summary>
            /// Single throws if the last command had no parameters or lacks the name, so call this
            /// only after a parameterised command.
            /// </summary>
            public object Par(string name) { return Pars.Single(n => n.ParameterName == name).Value; }

            private List<T> Select<T>(string sql, DbPars[] pars) { Sql = sql; Pars = pars; return Rows.OfType<T>().ToList(); }
            private int Exec(string sql, DbPars[] pars) { Sql = sql; Pars = pars; return 1; }

            public string ConnectString { get; set; }
            /// <summary>
            /// The connection is always reported open but never really opened; GetDbConnection
            /// gives null.
            /// </summary>
            public ConnectionState State { get { return ConnectionState.Open; } }
            public bool Open() { return true; }
            public bool Open(int timeout) { return true; }
            public bool Close() { return true; }
            public void Dispose() { }
            public DbConnection GetDbConnection() { return null; }

            /// <summary>
            /// The untyped overloads ignore types and return every row as it is, leaving
            /// outputResVal untouched.
            /// </summary>
            public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, ref object[] outputResVal) { Sql = sqlStore; Pars = dbPars; return Rows.ToArray(); }
            public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, int timeout, ref object[] outputResVal) { Sql = sqlStore; Pars = dbPars; return Rows.ToArray(); }
            /// <summary>
            /// Returns whatever DataSet the test assigned, or null if none was assigned.
            /// </summary>
            public DataSet SelectSqlByDataSet(string sqlCmd, CommandType cmdType, DbPars[] dbPars, int timeout) { Sql = sqlCmd; Pars = dbPars; return DataSet; }
            public List<T> SelectSqlCmd<T>(string sqlCmd) where T : class { return Select<T>(sqlCmd, null); }
            public List<T> SelectSqlCmd<T>(string sqlCmd, int timeout) where T : class { return Select<T>(sqlCmd, null); }
            public List<T> SelectSqlCmd<T>(string sqlStore, DbPars[] dbPars) where T : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T>(string sqlStore) where T : class { return Select<T>(sqlStore, null); }
            public List<T> SelectSqlStore<T>(string sqlStore, int timeout) where T : class { return Select<T>(sqlStore, null); }
            public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars) where T : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars) where T : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars, ref object[] outputResVal) where T : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal) where T : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T, U>(string sqlStore, DbPars[] dbPars, ref U outputResVal) where T : class where U : class { return Select<T>(sqlStore, dbPars); }
            public List<T> SelectSqlStore<T, U>(string sqlStore, int timeout, DbPars[] dbPars, ref U outputResVal) where T : class where U : class { return Select<T>(sqlStore, dbPars); }

            /// <summary>
            /// Every execute reports one affected row.
            /// </summary>
            public int ExecuteSqlCmd(string sqlCmd) { return Exec(sqlCmd, null); }
            public int ExecuteSqlCmd(string sqlCmd, int timeout) { return Exec(sqlCmd, null); }
            public int ExecuteSqlCmd(string sqlCmd, DbPars[] dbPars) { return Exec(sqlCmd, dbPars); }
            public int ExecuteSqlStore(string sqlStore) { return Exec(sqlStore, null); }
            public int ExecuteSqlStore(string sqlStore, int timeout) { return Exec(sqlStore, null); }
            public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars) { return Exec(sqlStore, dbPars); }
            public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars) { return Exec(sqlStore, dbPars); }
            public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars, ref object[] outputResVal) { return Exec(sqlStore, dbPars); }
            public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal) { return Exec(sqlStore, dbPars); }
            public int ExecuteSqlStore<T>(string sqlStore, DbPars[] dbPars, ref T outputResVal) where T : class { return Exec(sqlStore, dbPars); }
            public int ExecuteSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref T outputResVal) where T : class { return Exec(sqlStore, dbPars); }
            /// <summary>
            /// Writes no file and reports zero rows.
            /// </summary>
            public bool WriteCSVFlie(string sqlCmd, int timeout, string FileName, out int maxRows, out string lastRowData) { maxRows = 0; lastRowData = null; return true; }
        }
    }
}
