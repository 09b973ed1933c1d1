/*
 * Tests the WPF program's choice of start-up type and the two config files it keeps in the output
 * directory. AbsStartUpType.Create picks the type from the command-line arguments. The private
 * static ExeStartUpType.GetRolled, reached by reflection, creates or completes Config\Rolled.xml
 * and returns its Rolled id. ERPYunShangZhuShouTransDTOHelper.Load reads the ERP transfer XML into
 * CurrentObj. Dispose deletes both files after every test, so the next test starts without them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using JalvaRen.Middleware.StartUp;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part002Wpf
{
    /// <summary>
    /// The WPF program's start-up classes that load under Mono without PresentationFramework
    /// (App, MainWindow and ExeStartUpType.StartUp need WPF at run time and are compiled only).
    /// </summary>
    public class StartUpTests : IDisposable
    {
        /// <summary>
        /// Both files sit under the test's base directory, which is where these tests read and
        /// write them.
        /// </summary>
        private static readonly string RolledFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Rolled.xml");
        private static readonly string ErpFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ERPYunShangZhuShouTransDTO.xml");

        public void Dispose()
        {
            File.Delete(RolledFile);
            File.Delete(ErpFile);
        }

        [Fact]
        public void Create_TakesTheErpStartForAnyArgumentButTheServiceOne()
        {
            // Null, an empty array and the service argument all give ExeStartUpType; of the
            // arguments tried, only "erp" gives ErpStartUpType.
            Assert.IsType<ExeStartUpType>(AbsStartUpType.Create(null));
            Assert.IsType<ExeStartUpType>(AbsStartUpType.Create(new string[0]));
            Assert.IsType<ExeStartUpType>(AbsStartUpType.Create(new[] { "midWinServiceStartUp" }));
            Assert.IsType<ErpStartUpType>(AbsStartUpType.Create(new[] { "erp" }));
        }

        private static string GetRolled()
        {
            // GetRolled is private and static, so it is found with NonPublic | Static and invoked
            // with no instance and no arguments.
            return (string)typeof(ExeStartUpType).GetMethod("GetRolled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void Rolled_IsWrittenOnce_WithDefaults()
        {
            File.Delete(RolledFile);

            string rolled = GetRolled();

            // A freshly made id is 32 lowercase hex digits and is saved with the defaults "0" and
            // "5000".
            Assert.Matches("^[0-9a-f]{32}$", rolled);
            XElement saved = XElement.Load(RolledFile);
            Assert.Equal(rolled, (string)saved.Element("Rolled"));
            Assert.Equal("0", (string)saved.Element("CompressDwtSlowDuplx"));
            Assert.Equal("5000", (string)saved.Element("CloudApiQueryCount"));
            // A second call returns the same id, so the saved id is reused rather than made anew.
            Assert.Equal(rolled, GetRolled());
        }

        [Fact]
        public void Rolled_KeepsAnExistingId_AndFillsOnlyBlankFields()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(RolledFile));
            // Rolled and CloudApiQueryCount hold values, while CompressDwtSlowDuplx holds only a
            // space.
            File.WriteAllText(RolledFile, "<?xml version=\"1.0\"?><CheckRolled><Rolled>shop42</Rolled><CompressDwtSlowDuplx> </CompressDwtSlowDuplx><CloudApiQueryCount>800</CloudApiQueryCount></CheckRolled>");

            Assert.Equal("shop42", GetRolled());

            XElement saved = XElement.Load(RolledFile);
            Assert.Equal("shop42", (string)saved.Element("Rolled"));
            // The space-only field counts as blank and gets its default "0", while 800 is kept
            // instead of the default 5000.
            Assert.Equal("0", (string)saved.Element("CompressDwtSlowDuplx"));
            Assert.Equal("800", (string)saved.Element("CloudApiQueryCount"));
        }

        [Fact]
        public void ErpTransFile_IsReadIntoCurrentObj_AndAMissingOneLeavesItNull()
        {
            File.WriteAllText(ErpFile, "<?xml version=\"1.0\"?><ERPYunShangZhuShouTransDTO><DataSource>127.0.0.1,1433</DataSource><DataBaseName>erp_db</DataBaseName><ProductNo>27</ProductNo><CustName>Cust</CustName><BranchName>Shop 1</BranchName></ERPYunShangZhuShouTransDTO>");
            var helper = new ERPYunShangZhuShouTransDTOHelper();

            helper.Load();

            Assert.Equal("127.0.0.1,1433", helper.CurrentObj.DataSource);
            Assert.Equal("erp_db", helper.CurrentObj.DataBaseName);
            Assert.Equal("27", helper.CurrentObj.ProductNo);
            Assert.Equal("Cust", helper.CurrentObj.CustName);
            Assert.Equal("Shop 1", helper.CurrentObj.BranchName);

            // With the file gone, Load leaves CurrentObj null rather than failing.
            File.Delete(ErpFile);
            var missing = new ERPYunShangZhuShouTransDTOHelper();
            missing.Load();
            Assert.Null(missing.CurrentObj);
        }
    }
}
