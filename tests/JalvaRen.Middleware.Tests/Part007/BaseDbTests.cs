/*
 * Each test creates a throwaway directory of JSON answer files and starts SqlServerStub over it on
 * a port of its own choosing. It then sends real SQL client calls through the data layer. The
 * first test checks that a result column with no name is still read by its index. The second
 * checks that a transaction entry with a null parameter array still executes its procedure. Each
 * test deletes its directory after the stub is disposed.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part007
{
    // SelectSqlByDataSet and ProcessTrans against the SQL Server stand-in (stubs/SqlServerStub.cs), which answers each
    // SELECT with the rows of its first FROM table.
    public class BaseDbTests
    {
        [Fact]
        public void SelectSqlByDataSet_UnnamedColumn_IsReadByPosition()
        {
            // A random name keeps repeated or parallel runs from sharing answer files.
            string dir = Path.Combine(Path.GetTempPath(), "p007-db-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The only key in the row is empty, so the column comes back unnamed, like COUNT(1)
            // without an alias; the stub picks this file from the query's FROM table, t_sale.
            File.WriteAllText(Path.Combine(dir, "t_sale.json"), "[{\"\":3}]");
            using (var stub = new SqlServerStub(0, dir))
            using (IDbSqlOpr db = new DbInstance().CreateMsSqlInstance())
            {
                // Passing 0 to the stub lets it choose the port; the port it picked is read from
                // stub.Port and placed in the connection string.
                db.ConnectString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                db.Open();
                DataSet ds = db.SelectSqlByDataSet("select count(1) from t_sale", CommandType.Text, null, 30);
                // The expected value is the string "3", so the cell must come back as text equal
                // to "3", not as the number 3.
                Assert.Equal("3", ds.Tables[0].Rows[0][0]);
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ProcessTrans_EntryWithoutParameters_RunsWithoutThePreviousOnes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p007-tr-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Each procedure named in the dictionary below gets its own answer file.
            File.WriteAllText(Path.Combine(dir, "p_a.json"), "{}");
            File.WriteAllText(Path.Combine(dir, "p_b.json"), "{}");
            using (var stub = new SqlServerStub(0, dir))
            {
                // p_a carries an @no parameter and p_b carries null, so the run covers an entry
                // without parameters that follows one with them.
                ProcessTransHelper.Create("Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3")
                    .ProcessTrans(new Dictionary<string, DbPars[]>
                    {
                        { "p_a", new[] { new DbPars { ParameterName = "@no", SqlDbType = SqlDbType.NVarChar, Size = 20, Value = "S1" } } },
                        { "p_b", null },
                    });
                // The log line must end exactly in "exec p_b", so no argument list, including @no
                // from p_a, may follow the procedure name.
                Assert.Contains(stub.Log, l => l.EndsWith("[shopdb] exec p_b"));
            }
            Directory.Delete(dir, true);
        }
    }
}
