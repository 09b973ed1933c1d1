/*
 * Drives ServerCoreBI, the per-branch core that ObjectFactoryHelper returns for a SysLogChannel of
 * merchant, branch and product. Each test first writes a fresh merchant config through
 * WriteCustConfig. Two tests host the REST services on a free loopback port and check that hosting
 * replaces the global connection string and SystemSetModel with the branch's values. The second of
 * them also posts a basket over HTTP, and a SQL Server stub answers the item lookup from a JSON
 * file. The third starts a branch whose database port has no listener, then checks the single
 * failure notice and the saved disabled state. The shared globals are saved before each hosting
 * test and restored in finally, and its core is stopped there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Stubs;
using Newtonsoft.Json.Linq;
using Selrolio.BI.ServerCore;
using Selrolio.Lib.Helper;
using Selrolio.Model.Sys;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part002Selrolio
{
    /// <summary>
    /// The WinForms program's branch cores, joined as MainForm and the server-settings tab join them.
    /// </summary>
    public class ServerCoreBITests
    {
        /// <summary>
        /// The server-settings tab hosts the REST services on a branch's core: the services then read
        /// that branch's database, product, merchant and branch.
        /// </summary>
        [Fact]
        public void RunRestService_ServicesReadTheHostingBranch()
        {
            // Nothing listens on the port FreePort returns, so this database can't be reached; the
            // test checks only what hosting sets.
            string conStr = "Data Source=127.0.0.1," + FreePort() + ";Initial Catalog=ShopA;User ID=sa;Password=pw;Connect Timeout=1";
            WriteCustConfig(new CustConfigModel { CustId = 92901, CustName = "商户", OrganNo = "ORG1", ProductCode = "4", ProductCodeExt = "2" },
                new CustConfigBrsModel { BranchNo = "007", BranchName = "门店", BranchType = "3", SerialNo = "SERIAL7", SqlConStr = conStr });
            // RunRestService listens at the IP and port set on this shared settings instance,
            // which the second test also uses to build its request URL.
            var set = CustConfigHelper.GetCustSetComInstrance();
            set.RestIP = "127.0.0.1";
            set.RestPort = FreePort().ToString();
            var savedConn = SystemCacheHelper.Current.ConnectionString;
            var savedModel = SystemSetConfigHelper.Current.SystemSetModel;
            bool? started = null;
            // The channel's merchant 92901, branch "007" and product "4" match the branch written
            // above, so the core resolves that config.
            var core = ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(92901, "007", "4"));
            // The callback reports success through ok; if it is never called, started stays null
            // and Assert.True fails.
            core.UIMainRestStartEndCallBack = (ch, ip, port, ok, msg) => started = ok;
            try
            {
                core.RunRestService();
                Assert.True(started);
                Assert.Equal(conStr, SystemCacheHelper.Current.ConnectionString);
                var model = SystemSetConfigHelper.Current.SystemSetModel;
                // Each hosted value traces back to the config: product "4"/"2", merchant 92901 as
                // ClientCode, ORG1 as DealersNo, branch 007 with type 3 as ShopCode and ShopType,
                // and SERIAL7 as ShopKey.
                Assert.Equal(new[] { "4", "2", "92901", "ORG1", "007", "3", "SERIAL7" },
                    new[] { model.Product.Code, model.Product.CodeExt, model.ShopInfo.ClientInfoSet.ClientCode, model.ShopInfo.ClientInfoSet.DealersNo, model.ShopInfo.ShopInfoSet.ShopCode, model.ShopInfo.ShopInfoSet.ShopType, model.ShopInfo.ShopKey });
            }
            finally
            {
                // The core is stopped with no callback attached, and the globals are put back so
                // later tests see their own values.
                core.UIMainRestStartEndCallBack = null;
                core.StopAll();
                SystemCacheHelper.Current.ConnectionString = savedConn;
                SystemSetConfigHelper.Current.SystemSetModel = savedModel;
            }
        }

        /// <summary>
        /// 贝莱顿 (product 18): kmservice/GetNewPromotion on a branch hosted by its core prices the basket with the
        /// item lookup of the branch's database (SQL Server stand-in) once the hosted settings carry that database.
        /// </summary>
        [Fact]
        public void RunRestService_Product18Basket_IsPricedByGetNewPromotion()
        {
            // A unique temp directory holds the stub's answer files, one per procedure name; the
            // row below is item I18 at original price 10 and sale price 8.
            string dir = Path.Combine(Path.GetTempPath(), "i35-bld-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ma_pr_get_pos_item_detail.json"), "[{\"Ret\":\"1\",\"Msg\":\"\",\"ItemId\":\"I18\",\"ItemSubno\":\"690\",\"ItemName\":\"Milk\",\"OriginalPrice\":\"10\",\"SalePrice\":\"8\",\"ItemClsId\":\"0101\"}]");
            var savedConn = SystemCacheHelper.Current.ConnectionString;
            var savedModel = SystemSetConfigHelper.Current.SystemSetModel;
            var core = ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(92903, "018", "18"));
            // The stub is built with 0, and the port it serves on is read afterwards from
            // stub.Port for the connection string.
            using (var stub = new SqlServerStub(0, dir))
            {
                WriteCustConfig(new CustConfigModel { CustId = 92903, CustName = "商户", ProductCode = "18" },
                    new CustConfigBrsModel { BranchNo = "018", SqlConStr = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=ShopC;User ID=sa;Password=pw;Connect Timeout=3" });
                var set = CustConfigHelper.GetCustSetComInstrance();
                set.RestIP = "127.0.0.1";
                set.RestPort = FreePort().ToString();
                try
                {
                    core.RunRestService();
                    var client = new WebClient { Encoding = Encoding.UTF8 };
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    // The request asks for two units of item subno 690 at branch 018, with no VIP
                    // number.
                    var resp = JObject.Parse(client.UploadString("http://127.0.0.1:" + set.RestPort + "/kmservice/GetNewPromotion",
                        "{\"req\":{\"branchno\":\"018\",\"vipno\":\"\",\"itemlist\":[{\"itemsubno\":\"690\",\"count\":2}]}}"));

                    Assert.True((bool)resp["Success"], (string)resp["Message"]);
                    var line = resp["Data"]["ItemList"].Single();
                    // From the stub row: item I18 sells at 8, and two units give a subtotal of 2 ×
                    // 8 = 16 in class 0101.
                    Assert.Equal(new[] { "I18", "8", "16", "0101" }, new[] { (string)line["item_no"], (string)line["sale_price"], (string)line["subtotal"], (string)line["item_clsno"] });
                    // The stub log shows the procedure ran in ShopC, the catalog of the branch
                    // connection string, with the subno passed as a varchar input.
                    Assert.Contains(stub.Log, l => l.Contains("[ShopC] exec ma_pr_get_pos_item_detail") && l.Contains("@item_subno varchar in = '690'"));
                }
                finally
                {
                    core.StopAll();
                    SystemCacheHelper.Current.ConnectionString = savedConn;
                    SystemSetConfigHelper.Current.SystemSetModel = savedModel;
                }
            }
            // The directory is removed only after the stub's using block has disposed the stub.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// MainForm hands its handler to the cores on load and wires the branches enabled at program start
        /// again (each with +=); a branch started later from the tree whose database is down reports once
        /// to that handler and ends stopped (not running, IsEnable "0" saved).
        /// </summary>
        [Fact]
        public void Start_DatabaseDown_ReportsToMainFormAndEndsStopped()
        {
            // Nothing listens on this port, so all three branches have an unreachable database.
            string down = "Data Source=127.0.0.1," + FreePort() + ";Initial Catalog=ShopB;User ID=sa;Password=pw;Connect Timeout=1";
            WriteCustConfig(new CustConfigModel { CustId = 92902, CustName = "商户", ProductCode = "4" },
                new CustConfigBrsModel { BranchNo = "001", SqlConStr = down },
                new CustConfigBrsModel { BranchNo = "002", SqlConStr = down },
                new CustConfigBrsModel { BranchNo = "003", SqlConStr = down });
            var calls = new List<string>();
            // Each call is recorded as channel|ok|message, so the assert sees both the number of
            // calls and which branch reported.
            Action<SysLogChannel, bool, string> handler = (ch, ok, msg) => calls.Add(ch.Channel + "|" + ok + "|" + msg);
            // The handler is registered for all cores here, then added again with += to the cores
            // of branches 001 and 002; branch 003 is not among them.
            ServerCoreBI.SetUIMainCallBack(handler, null);
            foreach (var br in new[] { "001", "002" })
            {
                ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(92902, br, "4")).UIMainNoticeCallBack += handler;
            }
            // Only branch 003 is started, and exactly one entry from channel 92902#003 is
            // expected, although the handler is also wired to the other cores.
            var core = ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(92902, "003", "4"));
            try
            {
                core.Start();
            }
            finally
            {
                // Cleared in finally, so the shared core keeps no handler from this test even if
                // Start throws.
                core.UIMainNoticeCallBack = null;
            }
            Assert.Equal(new[] { "92902#003|False|数据库连接失败" }, calls.ToArray());
            Assert.False(core.IsRunning);
            // The third branch reads back from the file with IsEnable "0", so the failed start was
            // saved.
            Assert.Equal("0", CustConfigHelper.ReadCustConfigFile()[0].CustConfigBrs[2].CustSet.IsEnable);
        }

        /// <summary>
        /// Starts from an empty config and adds every branch under one merchant, so the first is
        /// added as a new merchant and the rest join it, then saves once.
        /// </summary>
        private static void WriteCustConfig(CustConfigModel cust, params CustConfigBrsModel[] brs)
        {
            File.Delete(FileHelper.GetCurrentPath("Config\\CustConfig.json"));
            CustConfigHelper.ReLoad();
            foreach (var br in brs)
            {
                CustConfigHelper.AddAndCheckCustConfig(cust, br);
            }
            CustConfigHelper.UpdateCustConfigFile();
        }

        /// <summary>
        /// Port 0 makes the OS pick a free loopback port, which is released at once so that nothing
        /// is listening on it.
        /// </summary>
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
