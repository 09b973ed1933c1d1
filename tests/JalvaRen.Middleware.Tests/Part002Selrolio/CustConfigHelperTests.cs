/*
 * Exercises CustConfigHelper's merchant and branch store, which is kept in the shared
 * Config\CustConfig.json file. The first test deletes that file and reloads so it starts empty. It
 * then adds entries, saves them, reads them back, looks them up and removes them, and after each
 * removal it checks the file without calling UpdateCustConfigFile. The steps depend on their
 * order, because additions are written only by UpdateCustConfigFile and the lookups after ReLoad
 * see what was saved. The second test checks how a connection string is split into server,
 * database and login fields.
 */
using System.IO;
using System.Linq;
using Selrolio.Lib.Helper;
using Selrolio.Model.Sys;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part002Selrolio
{
    /// <summary>
    /// The merchant config rules of the WinForms program: CustConfigHelper adds, finds and removes
    /// merchants and branches and keeps them in Config\CustConfig.json.
    /// </summary>
    public class CustConfigHelperTests
    {
        /// <summary>
        /// The merchant name comes from the id, so Cust(90001) is named "T90001", which the lookup
        /// later checks.
        /// </summary>
        private static CustConfigModel Cust(int custId)
        {
            return new CustConfigModel { CustId = custId, CustName = "T" + custId, ProductCode = "1" };
        }

        /// <summary>
        /// The branch name is "B" plus the number, so Br("002") gives "B002", which the lookup
        /// checks; the connection string points at loopback with a one-second timeout.
        /// </summary>
        private static CustConfigBrsModel Br(string branchNo)
        {
            return new CustConfigBrsModel { BranchNo = branchNo, BranchName = "B" + branchNo, SqlConStr = "Data Source=127.0.0.1;Connect Timeout=1" };
        }

        [Fact]
        public void AddFindRemove_SavedAndReadBack()
        {
            // Deleting the file and reloading leaves the helper empty, so the result codes below
            // start from a known state.
            File.Delete(FileHelper.GetCurrentPath("Config\\CustConfig.json"));
            CustConfigHelper.ReLoad();

            var cust = Cust(90001);
            var br1 = Br("001");
            // The codes, as asserted: "2" for a new merchant, "0" for a branch the merchant
            // already has, "1" for a new branch under an existing merchant.
            Assert.Equal("2", CustConfigHelper.AddAndCheckCustConfig(cust, br1));
            // the same branch again is refused; a second branch joins the existing merchant
            Assert.Equal("0", CustConfigHelper.AddAndCheckCustConfig(Cust(90001), Br("001")));
            var br2 = Br("002");
            Assert.Equal("1", CustConfigHelper.AddAndCheckCustConfig(Cust(90001), br2));
            Assert.Equal("2", CustConfigHelper.AddAndCheckCustConfig(Cust(90002), Br("001")));
            // The four additions are written to the file here, before they are read back.
            CustConfigHelper.UpdateCustConfigFile();

            var saved = CustConfigHelper.ReadCustConfigFile();
            // Merchants come back in the order they were added, and a merchant's branches do too.
            Assert.Equal(new[] { 90001, 90002 }, saved.Select(m => m.CustId).ToArray());
            var savedCust = saved[0];
            Assert.Equal(new[] { "001", "002" }, savedCust.CustConfigBrs.Select(m => m.BranchNo).ToArray());
            // Each saved branch is enabled and carries its merchant's id in CustSet.
            Assert.All(savedCust.CustConfigBrs, b => Assert.Equal("1", b.CustSet.IsEnable));
            Assert.All(savedCust.CustConfigBrs, b => Assert.Equal(90001, b.CustSet.CustId));
            // only the last added branch is the selected one
            Assert.Equal("0", savedCust.CustConfigBrs[1].CustSet.IsSelect);
            // The branch of 90002 was added last, so it is the selected one, and
            // GetSelectCustConfig returns it below.
            Assert.Equal("1", saved[1].CustConfigBrs[0].CustSet.IsSelect);

            CustConfigHelper.ReLoad();
            var found = CustConfigHelper.GetCustConfig(90001, "002");
            Assert.Equal("T90001", found.Item1.CustName);
            Assert.Equal("B002", found.Item2.BranchName);
            // Looking up by the branch object gives the same merchant instance as looking up by
            // ids.
            Assert.Same(found.Item1, CustConfigHelper.GetCustConfig(found.Item2).Item1);
            Assert.Equal(90002, CustConfigHelper.GetSelectCustConfig().Item1.CustId);
            Assert.Null(CustConfigHelper.GetCustConfig(90001, "003"));

            // Both removals reach the file without UpdateCustConfigFile, as the read below shows.
            CustConfigHelper.RemoveSecLevel(90001, "001");
            CustConfigHelper.RemoveFirstLevel(90002);
            saved = CustConfigHelper.ReadCustConfigFile();
            Assert.Single(saved);
            Assert.Equal("002", saved[0].CustConfigBrs.Single().BranchNo);
            // With merchant 90002 gone, no branch is selected any more.
            Assert.Null(CustConfigHelper.GetSelectCustConfig());

            CustConfigHelper.RemoveFirstLevel(90001);
            Assert.Empty(CustConfigHelper.ReadCustConfigFile());
        }

        [Fact]
        public void DBInfo_SplitsSqlAndWindowsLogin()
        {
            // With no branch given, the string argument is parsed, and a SQL login gives LoginType
            // "1" with the user and password.
            var sql = CustConfigHelper.GetDBInfoByCustConfig(null, "Data Source=127.0.0.1;Initial Catalog=Erp;User ID=sa;Password=p");
            Assert.Equal(new[] { "127.0.0.1", "Erp", "1", "sa", "p" }, new[] { sql.ServiceName, sql.DataBaseName, sql.LoginType, sql.LoginName, sql.LoginPass });
            // Integrated Security gives LoginType "0"; here the branch's own SqlConStr is parsed
            // and the string argument is null.
            var win = CustConfigHelper.GetDBInfoByCustConfig(new CustConfigBrsModel { SqlConStr = "Data Source=.;Initial Catalog=Erp;Integrated Security=True" }, null);
            Assert.Equal("0", win.LoginType);
        }
    }
}
