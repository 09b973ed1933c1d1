/*
 * Runs DBHelper, NoLogDBHelper and AbsHelper against a server that does not answer and against
 * SqlServerStub. The checks cover which calls turn a connection failure into a failed ReturnModel
 * and which let the exception escape. The product-15 test also checks that picking a customer's
 * database for one call does not carry over to later calls. These tests write the process-wide
 * SystemCacheHelper connection string and the SystemSetConfigHelper product code. For that reason
 * the class belongs to the "Part008 shared state" collection, whose classes xUnit runs one after
 * another rather than in parallel.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part008
{
    /// <summary>
    /// A SQL Server that cannot be reached (nothing listens on 127.0.0.1 port 1, Connect Timeout=1).
    /// </summary>
    [Collection("Part008 shared state")]
    public class DBHelperTests
    {
        /// <summary>
        /// Connect Timeout=1 limits each open attempt to about one second, which keeps the three
        /// failing calls in the first test well inside its 30-second limit.
        /// </summary>
        private const string DeadConn = "Data Source=127.0.0.1,1;Initial Catalog=shopdb;User ID=sa;Password=pw;Connect Timeout=1";

        /// <summary>
        /// The target type for every list query here; only the Id column is mapped.
        /// </summary>
        public class Row
        {
            public int Id { get; set; }
        }

        /// <summary>
        /// StatusNo is text, so the integer value of ReturnEnum.ThrowException is converted to a
        /// string before comparison.
        /// </summary>
        private static string ThrowStatus
        {
            get { return ((int)ReturnEnum.ThrowException).ToString(); }
        }

        [Fact]
        public void DBHelper_FailedConnection_ListQueryReturnsFailureAndWritesThrowQuickly()
        {
            // The product code is read before the connection string is used; a fresh, unconfigured
            // helper keeps the default connection.
            var unused = SystemSetConfigHelper.Current.SystemSetModel;
            SystemCacheHelper.Current.ConnectionString = DeadConn;
            Stopwatch sw = Stopwatch.StartNew();

            // GetRMList catches the failure: Success is false, StatusNo is ThrowStatus, and Data
            // is an empty list rather than null, so callers can enumerate it without a null check.
            ReturnModel<List<Row>> list = DBHelper.Create().GetRMList<Row>(ProcessRMType.SQL, "select 1 as Id", null);
            Assert.False(list.Success);
            Assert.Equal(ThrowStatus, list.StatusNo);
            Assert.NotNull(list.Data);
            Assert.Empty(list.Data);

            // Unlike the list query above, ProcessRM and the no-log list query let the connection
            // exception reach the caller.
            Assert.ThrowsAny<Exception>(() => DBHelper.Create().ProcessRM(ProcessRMType.SQL, "update t set a=1", null));
            Assert.ThrowsAny<Exception>(() => NoLogDBHelper.Instance.GetRMListNoLog<Row>(ProcessRMType.SQL, "select 1 as Id", null));
            // All three failing calls together must finish in under 30 seconds.
            Assert.True(sw.Elapsed < TimeSpan.FromSeconds(30), "took " + sw.Elapsed);
        }

        [Fact]
        public void DBHelper_Product15_CallWithoutCustomerAfterOneWithCustomer_UsesTheDefaultDatabase()
        {
            // CustomerDB.json goes under a shopdb folder and t_rows.json at the root, and the test
            // expects t_rows queries against both catalogs.
            string dir = Path.Combine(Path.GetTempPath(), "p008-db-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "shopdb"));
            // The current product code and connection string are saved so the finally block can
            // put them back for the other classes in the collection.
            string code = SystemSetConfigHelper.Current.SystemSetModel.Product.Code;
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                string shop = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                // Customer 7001 is mapped to the same stub under catalog custdb; Replace only
                // changes Initial Catalog, because "shopdb" appears nowhere else in the string.
                File.WriteAllText(Path.Combine(dir, "shopdb", "CustomerDB.json"), "[{\"BossCustId\":7001,\"ServerLinkStr\":\"" + shop.Replace("shopdb", "custdb") + "\"}]");
                File.WriteAllText(Path.Combine(dir, "t_rows.json"), "[{\"Id\":1}]");
                // The database routing asserted below is checked under product code 15.
                SystemSetConfigHelper.Current.SystemSetModel.Product.Code = "15";
                SystemCacheHelper.Current.ConnectionString = shop;
                try
                {
                    DBHelper db = DBHelper.Create();
                    // The first call names customer 7001, the second uses the overload without a
                    // customer, and the third passes an empty customer id; only the first may
                    // reach custdb.
                    db.GetRMList<Row>(ProcessRMType.SQL, "select Id from t_rows", null, DbModelType.SqlServer, "7001");
                    db.GetList<Row>(ProcessRMType.SQL, "select Id from t_rows", null);
                    db.GetRMList<Row>(ProcessRMType.SQL, "select Id from t_rows", null, DbModelType.SqlServer, "");
                    // Filtering on t_rows keeps only the three data queries, in call order, and
                    // leaves out the CustomerDB lookup.
                    string[] queries = stub.Log.Where(l => l.Contains("t_rows")).ToArray();
                    Assert.Equal(3, queries.Length);
                    Assert.Contains("[custdb]", queries[0]);
                    Assert.Contains("[shopdb]", queries[1]);
                    Assert.Contains("[shopdb]", queries[2]);
                }
                finally
                {
                    SystemSetConfigHelper.Current.SystemSetModel.Product.Code = code;
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AbsHelper_FailedConnection_ListQueryReturnsFailureAndOthersThrow()
        {
            // AbsHelper receives the unreachable connection string directly instead of reading the
            // shared one.
            AbsHelper db = AbsHelper.CreateDBHelper(DeadConn);

            // A stored-procedure list call with an empty parameter array fails the same way as
            // DBHelper's list query: Success false, ThrowStatus, and an empty Data list.
            ReturnModel<List<Row>> list = db.GetRMList<Row>(ProcessRMType.SqlStore, "p_rows", new DbPars[0]);
            Assert.False(list.Success);
            Assert.Equal(ThrowStatus, list.StatusNo);
            Assert.Empty(list.Data);

            // Query and Delete let the failure escape; Delete is given an id and a bracketed,
            // schema-qualified table name.
            Assert.ThrowsAny<Exception>(() => db.Query(ProcessRMType.SQL, "select 1", null));
            Assert.ThrowsAny<Exception>(() => db.Delete("S001", "dbo.[t_draft]"));
        }
    }
}
