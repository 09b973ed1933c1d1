/*
 * The tests create SQLite files under a per-instance temp folder through SqliteUtil and check the
 * result with their own connection via Count, which converts the scalar result of a query to long.
 */
using System;
using System.Data.SQLite;
using System.IO;
using JalvaRen.Middleware.Common.Component.Data.Sqlite;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    public class SqliteUtilTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t007_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Pooled connections keep the database files open, so the pools are cleared before the
            // folder can be deleted.
            SQLiteConnection.ClearAllPools();
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
        }

        private static long Count(string dbPath, string sql)
        {
            using (var con = new SQLiteConnection("data source=" + dbPath))
            {
                con.Open();
                using (var cmd = new SQLiteCommand(sql, con))
                {
                    return Convert.ToInt64(cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void NewDbFile_CreatesFolderAndFile_NewTableAddsTable_AndANewFileReplacesTheOld()
        {
            string db = Path.Combine(_dir, "app", "pda.db");

            Assert.True(SqliteUtil.NewDbFile(db));
            Assert.True(File.Exists(db));
            SqliteUtil.NewTable(db, "create table bi_t_item_info(item_no varchar(20) primary key, item_name varchar(50))");
            Assert.Equal(1L, Count(db, "select count(*) from sqlite_master where type='table' and name='bi_t_item_info'"));

            // The same clearing is needed before a second NewDbFile on the same path; the
            // zero-table count afterwards shows the old file was replaced rather than reopened.
            SQLiteConnection.ClearAllPools();
            Assert.True(SqliteUtil.NewDbFile(db));
            Assert.Equal(0L, Count(db, "select count(*) from sqlite_master where type='table'"));
        }

        [Fact]
        public void NewTable_WithBadSql_Throws()
        {
            string db = Path.Combine(_dir, "bad.db");
            SqliteUtil.NewDbFile(db);

            // The misspelled keyword makes SQLite reject the statement, and NewTable passes that
            // error up to the caller.
            Assert.ThrowsAny<Exception>(() => SqliteUtil.NewTable(db, "create tabel x(a int)"));
        }
    }
}
