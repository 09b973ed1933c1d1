using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using JalvaRen.Middleware.Business.MerchantAssistant.AppDBStatus;
using JalvaRen.Middleware.Business.MerchantAssistant.ConstructAppDB;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.AppDBFilePathDI;
using JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// The app's offline SQLite database: ConStructAppDBBI makes the file and its tables, the
    /// fill steps copy the ERP rows into them and stamp the row version of each data set.
    /// </summary>
    [Collection("Part008 shared state")]
    public class ConstructAppDBTests : IDisposable
    {
        private readonly ConStructAppDBParm _req = new ConStructAppDBParm { CustId = "93" + new Random().Next(10000, 99999), BranchNo = "07" };

        private readonly SystemSetConfigModel _savedModel = SystemSetConfigHelper.Current.SystemSetModel;
        private readonly string _savedConn = SystemCacheHelper.Current.ConnectionString;

        public ConstructAppDBTests()
        {
            SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
            SystemSetConfigHelper.Current.SystemSetModel.Product.Code = "4";
        }

        public void Dispose()
        {
            SystemSetConfigHelper.Current.SystemSetModel = _savedModel;
            SystemCacheHelper.Current.ConnectionString = _savedConn;
            SQLiteConnection.ClearAllPools();
            string dir = Path.Combine(AbsAppDBFilePathDI.Create().RootPath, _req.CustId);
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        private static object One(string db, string sql)
        {
            return SqliteHelper.Create(db).GetSingle(sql);
        }

        [Fact]
        public void The_built_database_takes_the_ERP_rows_and_their_row_versions()
        {
            ConStructAppDBBI.Instance.CreateDB1(_req);
            string db = AbsAppDBFilePathDI.Create().GetDBPath1(_req).DBPath;
            Assert.Equal(16L, One(db, "select count(*) from SystemStamp"));

            // rows as the ERP procedures return them (branch phone in Tel, operators with Pydetail
            // and py_str) go through the fill helpers into the tables the schema made
            var branch = new DataTable();
            foreach (var c in new[] { "BranchId", "BranchName", "Tel" }) branch.Columns.Add(c);
            branch.Rows.Add("07", "East", "555");
            BranchSqlHelper.Create(db, branch, "BranchInfo").InitDB();
            var oper = new DataTable();
            foreach (var c in new[] { "OperId", "OperName", "OperPw", "Pydetail", "py_str" }) oper.Columns.Add(c);
            oper.Rows.Add("1001", "Ann", "pw", "a", "ann");
            OperatorHelper.Create(db, oper, "Operator").InitDB();
            var stamps = AbsGetDownStampDI.Create(_req.CustId);
            stamps.UpdateSystemStamp(db, "0x07D1", "branch");

            Assert.Equal("555", One(db, "select BranchTel from BranchInfo where BranchId='07'"));
            Assert.Equal("Ann", One(db, "select OperName from Operator where OperId='1001'"));
            // the incremental patch starts from these stamps: the written one, -1 (everything) for
            // the others, 0 for cashiers
            Assert.Equal("0x07D1", stamps.GetCurrentRowVersion(db, "branch"));
            Assert.Equal("-1", stamps.GetCurrentRowVersion(db, "item"));
            Assert.Equal("0", stamps.GetCurrentRowVersion(db, "cashier"));
        }
    }
}
