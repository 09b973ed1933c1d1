/*
 * Each test creates the target table with Db and runs a copying helper that loads a DataTable into
 * the named table of the same SQLite file. It then reads the results back through the helper that
 * Db returned. The cases cover value cleanup, column adapters, rollback on error and the
 * SystemStamp row versions.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part009
{
    /// <summary>
    /// The mobile app database is built by copying server tables into a SQLite file.
    /// </summary>
    public class SqliteUtilTests : IDisposable
    {
        /// <summary>
        /// A fresh file per test instance, since xUnit creates one instance per test.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "p009_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            // Pooled connections hold the file open, so the pools are cleared before deleting it.
            SQLiteConnection.ClearAllPools();
            if (File.Exists(_path)) File.Delete(_path);
        }

        private SqliteHelper Db(string createSql)
        {
            var db = SqliteHelper.Create(_path);
            db.ExecuteSql(createSql);
            return db;
        }

        [Fact]
        public void InitDB_copies_rows_and_escapes_text()
        {
            var db = Db("create table SupInfo (SupNo text, Name text, Qty integer, Price numeric, Day text)");
            var dt = new DataTable();
            dt.Columns.Add("SupNo", typeof(string));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Qty", typeof(int));
            dt.Columns.Add("Price", typeof(decimal));
            dt.Columns.Add("Day", typeof(DateTime));
            // The name carries a leading space, a trailing tab and space, and an apostrophe; it
            // must come back trimmed with the apostrophe intact.
            dt.Rows.Add("S1", " O'Neil\t ", 3, 1.25m, new DateTime(2013, 2, 3, 14, 5, 0));
            dt.Rows.Add("S2", "B", 4, 2m, new DateTime(2014, 1, 1));

            SqliteHelper.Create(_path, dt, "SupInfo").InitDB();

            Assert.Equal(2L, db.GetSingle("select count(*) from SupInfo"));
            Assert.Equal("O'Neil", db.GetSingle("select Name from SupInfo where SupNo=@s", new SQLiteParameter("@s", "S1")));
            // The DateTime column is written as date-only yyyy-MM-dd text, dropping the time of
            // day.
            Assert.Equal("2013-02-03", db.GetSingle("select Day from SupInfo where SupNo='S1'"));
            // 3 + 4 = 7 confirms both rows landed with integer quantities.
            Assert.Equal(7L, db.GetSingle("select sum(Qty) from SupInfo"));
            // GetSingle gives null when the query returns no row.
            Assert.Null(db.GetSingle("select Name from SupInfo where SupNo='none'"));
        }

        [Fact]
        public void Adapters_rename_add_and_drop_columns()
        {
            var db = Db("create table BranchInfo (BranchNo text, BranchTel text, DeliveryPriceDiscount numeric)");
            db.ExecuteSql("create table Operator (OperId text, Name text)");
            var branch = new DataTable();
            branch.Columns.Add("BranchNo");
            branch.Columns.Add("Tel");
            branch.Rows.Add("001", "123");
            // BranchSqlHelper maps the source column Tel onto BranchTel and fills
            // DeliveryPriceDiscount, absent from the source, with 0.
            BranchSqlHelper.Create(_path, branch, "BranchInfo").InitDB();
            var oper = new DataTable();
            foreach (var c in new[] { "OperId", "Name", "Pydetail", "py_str" }) oper.Columns.Add(c);
            oper.Rows.Add("1001", "Ann", "x", "y");
            // OperatorHelper drops Pydetail and py_str, which the Operator table lacks.
            OperatorHelper.Create(_path, oper, "Operator").InitDB();

            Assert.Equal("123", db.GetSingle("select BranchTel from BranchInfo where BranchNo='001'"));
            Assert.Equal(0.0, Convert.ToDouble(db.GetSingle("select DeliveryPriceDiscount from BranchInfo")));
            Assert.Equal("Ann", db.GetSingle("select Name from Operator where OperId='1001'"));
        }

        [Fact]
        public void A_failing_insert_rolls_back_the_whole_table()
        {
            var db = Db("create table ItemUnit (ItemId text primary key)");
            var dt = new DataTable();
            dt.Columns.Add("ItemId");
            dt.Rows.Add("1");
            // Two rows with the same key make the second insert fail.
            dt.Rows.Add("1");

            Assert.ThrowsAny<Exception>(() => SqliteHelper.Create(_path, dt, "ItemUnit").InitDB());

            // A count of zero means the first row was undone too, so the whole table is copied in
            // one transaction.
            Assert.Equal(0L, db.GetSingle("select count(*) from ItemUnit"));
        }

        [Fact]
        public void System_stamps_start_at_minus_one_and_are_upserted()
        {
            Db("create table SystemStamp (ParamCode text primary key not null, ParamValue text, Describle text)");
            var di = new GetDownStampDefaultDI();

            // Without a row for the code, the current version is -1.
            Assert.Equal("-1", di.GetCurrentRowVersion(_path, "item"));
            di.UpdateSystemStamp(_path, "100", "item");
            di.UpdateSystemStamp(_path, "200", "item");
            // An empty value does not overwrite the stored 200, and repeated updates of one code
            // keep a single row.
            di.UpdateSystemStamp(_path, "", "item");

            Assert.Equal("200", di.GetCurrentRowVersion(_path, "item"));
            Assert.Equal(1L, SqliteHelper.Create(_path).GetSingle("select count(*) from SystemStamp"));
        }
    }
}
