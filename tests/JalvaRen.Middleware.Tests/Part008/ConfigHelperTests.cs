/*
 * Tests for the process-wide configuration singletons: the system settings file with its
 * per-customer part files, the application item list, and the network check that depends on both.
 * Each test resets state through Reload, which can delete the settings files and then forces
 * SystemSetConfigHelper to build and load a new instance. Values are set on the model, written
 * with Flush, then read back after another Reload. The connection string is checked on
 * SystemCacheHelper.Current, so loading the settings also refreshes that cache.
 */
using System;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part008
{
    /// <summary>
    /// Joins the serial collection that UploadTests also uses.
    /// </summary>
    [Collection("Part008 shared state")]
    public class ConfigHelperTests
    {
        private static readonly string ConfigDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");

        /// <summary>Removes the main file and every part file, then makes the helper load again.</summary>
        private static SystemSetConfigHelper Reload(bool clean = false)
        {
            // The pattern matches both SystemSetConfig.xml and customer part files such as
            // 1024_SystemSetConfig.xml.
            if (clean && Directory.Exists(ConfigDir))
            {
                foreach (string f in Directory.GetFiles(ConfigDir, "*SystemSetConfig.xml"))
                {
                    File.Delete(f);
                }
            }
            // Setting Current to null and reading it straight back is what makes the files load
            // again; the tests rely on the getter creating a fresh instance.
            SystemSetConfigHelper.Current = null;
            return SystemSetConfigHelper.Current;
        }

        [Fact]
        public void SystemSetConfig_SavedAndLoadedAgain_IsConfiguredWithSameValuesAndWindowsConnection()
        {
            SystemSetConfigHelper helper = Reload(clean: true);
            Assert.Equal(ConfigStatus.NotConfigNotExistsSet, helper.ConfigStatus);
            Assert.False(helper.IsExistsConfig());

            // With no file on disk the helper still hands out a default model to fill in.
            SystemSetConfigModel model = helper.SystemSetModel;
            model.Product.Code = "2";
            model.DataBase.ServiceName = "127.0.0.1";
            model.DataBase.DataBaseName = "shopdb";
            model.DataBase.LoginType = SystemSetDataBaseLoginType.Window;
            model.ShopInfo.ClientInfoSet.ClientCode = "12";
            model.ShopInfo.ShopInfoSet.ShopCode = "B1";
            Assert.True(helper.Flush());

            SystemSetConfigHelper loaded = Reload();
            Assert.Equal(ConfigStatus.Configed, loaded.ConfigStatus);
            Assert.Equal("2", loaded.SystemSetModel.Product.Code);
            Assert.Equal("12", loaded.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
            Assert.Equal("B1", loaded.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
            // The test never sets the validation code, so the helper fills it in during Flush or
            // load.
            Assert.False(string.IsNullOrEmpty(loaded.SystemSetModel.Header.ValidationCode));
            // Window login produces an Integrated Security string with no user or password.
            Assert.Equal("Data Source=127.0.0.1;Integrated Security=True; Initial Catalog=shopdb", SystemCacheHelper.Current.ConnectionString);
        }

        [Fact]
        public void SystemSetConfig_SqlLogin_ConnectionStringCarriesDecryptedPassword()
        {
            SystemSetConfigHelper helper = Reload(clean: true);
            helper.SystemSetModel.DataBase.ServiceName = "127.0.0.1,1";
            helper.SystemSetModel.DataBase.DataBaseName = "shopdb";
            helper.SystemSetModel.DataBase.LoginType = SystemSetDataBaseLoginType.Sql;
            helper.SystemSetModel.DataBase.LoginName = "sa";
            // The model keeps the password encrypted with LoginPassKey; the connection string
            // built after reload carries it decrypted.
            helper.SystemSetModel.DataBase.LoginPass = DEncrypt.Encrypt("pw1", SystemCacheHelper.Current.LoginPassKey);
            Assert.NotEqual("pw1", helper.SystemSetModel.DataBase.LoginPass);
            Assert.True(helper.Flush());

            Reload();
            Assert.Equal("Data Source=127.0.0.1,1;User ID=sa;Password=pw1; Initial Catalog=shopdb", SystemCacheHelper.Current.ConnectionString);
        }

        [Fact]
        public void SystemSetConfig_UnreadableFile_FallsBackToNotConfigured()
        {
            Reload(clean: true);
            Directory.CreateDirectory(ConfigDir);
            // Text that is not XML makes loading fail; the helper falls back to the not-configured
            // status with a usable model, and DeleteConfigFile can still remove the file.
            File.WriteAllText(Path.Combine(ConfigDir, "SystemSetConfig.xml"), "not xml");

            SystemSetConfigHelper helper = Reload();
            Assert.Equal(ConfigStatus.NotConfigNotExistsSet, helper.ConfigStatus);
            Assert.NotNull(helper.SystemSetModel);
            Assert.True(helper.DeleteConfigFile());
            Assert.False(helper.IsExistsConfig());
        }

        [Fact]
        public void SystemSetConfig_PartFiles_AreLoadedPerCustomerWithTheMainFileAndRemovedOnce()
        {
            SystemSetConfigHelper helper = Reload(clean: true);
            helper.SystemSetModel.Product.Code = "15";
            // Flush(1024) writes a part file for customer 1024 with code 15, separate from the
            // main file written next with code 2; after reload, part statuses and models are keyed
            // by the customer number as a string.
            Assert.True(helper.Flush(1024));
            helper.SystemSetModel.Product.Code = "2";
            Assert.True(helper.Flush());

            SystemSetConfigHelper loaded = Reload();
            Assert.Equal(ConfigStatus.Configed, loaded.ConfigPartStatus["1024"]);
            Assert.Equal("15", loaded.SystemSetPartModel["1024"].Product.Code);
            Assert.Equal("2", loaded.SystemSetModel.Product.Code);

            Assert.True(loaded.Remove(1024));
            // Remove reports true only while the part exists, so a second call returns false.
            Assert.False(loaded.Remove(1024));
            Reload(clean: true);
        }

        [Fact]
        public void SystemSetConfig_UnreadablePartFile_KeepsTheLoadedMainFile()
        {
            SystemSetConfigHelper helper = Reload(clean: true);
            helper.SystemSetModel.Product.Code = "2";
            Assert.True(helper.Flush());
            // A broken part file next to a valid main file must not change the main file's status
            // or values.
            File.WriteAllText(Path.Combine(ConfigDir, "1024_SystemSetConfig.xml"), "not xml");

            SystemSetConfigHelper loaded = Reload();
            Assert.Equal(ConfigStatus.Configed, loaded.ConfigStatus);
            Assert.Equal("2", loaded.SystemSetModel.Product.Code);
            Reload(clean: true);
        }

        [Fact]
        public void BaseAppConfig_FlushThenLoad_ReadsItemsBackAndScriptsByUrl()
        {
            BaseAppConfigHelper helper = BaseAppConfigHelper.Current;
            // BaseAppConfigHelper.Current is shared, so the list is cleared first; clearing again
            // before Load proves the item comes back from the written file.
            helper.ConfigItems.Clear();
            helper.ConfigItems.Add(new BaseAppConfigItem { ProductCode = "2", ProductName = "retail", IsLoad = true, SummaryJobInterval = 5, ScriptUrl = "SQL\\p008_init.sql" });
            Assert.True(helper.Flush());

            helper.ConfigItems.Clear();
            helper.Load();
            BaseAppConfigItem item = Assert.Single(helper.ConfigItems);
            Assert.Equal("2", item.ProductCode);
            Assert.Equal("retail", item.ProductName);
            Assert.True(item.IsLoad);
            Assert.Equal(5, item.SummaryJobInterval);

            // GetSqlByUrl resolves the relative URL against the base directory and returns an
            // empty string, not an exception, for a missing script.
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL"));
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQL", "p008_init.sql"), "select 1");
            Assert.Equal("select 1", helper.GetSqlByUrl(item.ScriptUrl));
            Assert.Equal("", helper.GetSqlByUrl("SQL\\p008_missing.sql"));
        }

        [Fact]
        public void NetworkCheck_TcpCheckNeedsABaseAppConfigItemForTheProduct()
        {
            SystemSetConfigHelper config = Reload(clean: true);
            config.SystemSetModel.Product.Code = "2";
            // CheckProduct is static, so the finally block removes the Loan entry and empties the
            // items for later tests.
            NetworkCheckHelper.CheckProduct[CheckProductType.Loan] = true;
            try
            {
                BaseAppConfigHelper.Current.ConfigItems.Clear();
                // With product 2 configured but no matching item the TCP check is off; adding an
                // item with that ProductCode turns it on.
                Assert.False(NetworkCheckHelper.GetTcpCheck());

                BaseAppConfigHelper.Current.ConfigItems.Add(new BaseAppConfigItem { ProductCode = "2" });
                Assert.True(NetworkCheckHelper.GetTcpCheck());
            }
            finally
            {
                NetworkCheckHelper.CheckProduct.Remove(CheckProductType.Loan);
                BaseAppConfigHelper.Current.ConfigItems.Clear();
            }
        }
    }
}
