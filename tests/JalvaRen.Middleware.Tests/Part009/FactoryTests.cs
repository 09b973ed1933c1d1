/*
 * Checks the factories of the merchant-assistant data layer in three ways. Create methods pick
 * their class from the product code in SystemSetConfigHelper. The pay-strategy and order-helper
 * factories pick their class from the request they are given. The insert classes, under product
 * 15, send every INSERT to the database registered for the customer id. WithProduct swaps in a
 * settings model that carries only a product code, and the routing test also swaps the shared
 * connection string; both are restored in finally blocks. Membership in the "Part008 shared state"
 * collection keeps these tests from running at the same time as other classes that change the same
 * singletons.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.InsertDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.PayStrategyBak;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part009
{
    /// <summary>
    /// Each data-access Create picks its implementation from the configured product code.
    /// </summary>
    [Collection("Part008 shared state")]
    public class FactoryTests
    {
        /// <summary>
        /// The whole SystemSetModel is replaced, not just its code, so inside act every other
        /// setting is at its constructor default; the saved model comes back even if act throws,
        /// including when an assertion fails.
        /// </summary>
        private static void WithProduct(string code, Action act)
        {
            var helper = SystemSetConfigHelper.Current;
            var saved = helper.SystemSetModel;
            helper.SystemSetModel = new SystemSetConfigModel() { Product = new SystemSetProduct() { Code = code } };
            try { act(); }
            finally { helper.SystemSetModel = saved; }
        }

        /// <summary>
        /// Code 99 matches none of the other rows, and the expected classes differ by area:
        /// customer access gets the WX class and WPT access gets the XWZX class.
        /// </summary>
        [Theory]
        [InlineData("15", typeof(CustomerXWZXDI), typeof(WPTXWZXDI))]
        [InlineData("2", typeof(CustomerDefaultDI), typeof(WPTDefaultDI))]
        [InlineData("4", typeof(CustomerWXDI), typeof(WPTWXDI))]
        [InlineData("99", typeof(CustomerWXDI), typeof(WPTXWZXDI))]
        public void Customer_and_WPT_data_access_chosen_from_the_product_code(string code, Type customer, Type wpt)
        {
            WithProduct(code, () =>
            {
                Assert.IsType(customer, AbsCustomerDI.Create("1"));
                Assert.IsType(wpt, AbsWPTDI.Create("1"));
            });
        }

        [Fact]
        public void Helpers_chosen_from_the_request()
        {
            // A request with no discount amounts set should get the default strategy.
            var plain = new MaTPayssDetailReq() { PayAmt = 10 };
            // A nonzero platform discount is enough to pick the discount strategy, even though the
            // shop discount is 0.
            var discounted = new MaTPayssDetailReq() { PlatformDiscountAmount = 2, ShopDiscountAmount = 0 };
            Assert.IsType<DefaultPayStrategyBak>(AbsPayStrategyBak.CreatePayStrategy(plain, null));
            var strategy = AbsPayStrategyBak.CreatePayStrategy(discounted, null);
            Assert.IsType<DiscountPayStrategyBak>(strategy);
            // The strategy holds the very request instance it was given as PayInfo, not a copy.
            Assert.Same(discounted, strategy.PayInfo);

            var req = new UpdateWPTOrderStatusReq() { SheetNo = "W1" };
            // Assert.Same below shows that the helper keeps the request object it was given as
            // ReqObj.
            var wpt = AbsUpdateWPTOrderHelper.Create(req, null);
            Assert.IsType<DefaultUpdateWPTOrderHelper>(wpt);
            Assert.Same(req, wpt.ReqObj);
        }

        [Fact]
        public void InsertDI_headers_and_pay_rows_in_a_transaction_go_to_the_customer_database()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p009-ins-" + Path.GetRandomFileName());
            // Only the shopdb folder holds the CustomerDB answer, so the customer lookup has to go
            // to the default catalog.
            Directory.CreateDirectory(Path.Combine(dir, "shopdb"));
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                string shop = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                // The customer database is the same stub under catalog custdb, so the routing
                // shows only in the catalog tag of each log line.
                string cust = shop.Replace("shopdb", "custdb");
                // Registers customer 9009 with the custdb connection string.
                File.WriteAllText(Path.Combine(dir, "shopdb", "CustomerDB.json"), "[{\"BossCustId\":9009,\"ServerLinkStr\":\"" + cust + "\"}]");
                SystemCacheHelper.Current.ConnectionString = shop;
                try
                {
                    WithProduct("15", () =>
                    {
                        // Six InsertMaster calls with empty request objects; together with the pay
                        // row below, the test expects seven INSERT statements in the log.
                        MaPrInsertReceivingNoteDI.Instance.InsertMaster(new MaTReceivingNoteMasterReq(), "9009");
                        MaPrInsertReceivingReturnDI.Instance.InsertMaster(new MaPrInsertReceivingReturnMasterReq(), "9009");
                        MaPrInsertRequestDI.Instance.InsertMaster(new MaTRequestMasterReq(), "9009");
                        MaPrInsertDeliveryReceivingDI.Instance.InsertMaster(new MaTDeliveryReceivingMasterReq(), "9009");
                        MaPrInsertTicketReturnDI.Instance.InsertMaster(new MaTSalesReturnMasterReq(), "9009");
                        MaPrInsertTransferOutDI.Instance.InsertMaster(new MaTTransferOutMasterReq(), "9009");
                        // InsertPayInfo takes an existing SqlTransaction, so a connection to the
                        // customer database is opened here directly. The transaction is disposed
                        // without Commit and is therefore rolled back; the check only needs the
                        // statement to reach the stub's log.
                        using (var c = new SqlConnection(cust))
                        {
                            c.Open();
                            using (var t = c.BeginTransaction())
                            {
                                new DefaultPayStrategy(new MaTPayssDetailReq() { SheetNo = "P1" }).InsertPayInfo(t, "9009");
                            }
                        }
                    });
                    string[] inserts = stub.Log.Where(l => l.Contains("INSERT INTO")).ToArray();
                    Assert.Equal(7, inserts.Length);
                    // Every INSERT, whether a master row or the pay row, must carry the custdb
                    // catalog tag.
                    Assert.All(inserts, l => Assert.Contains("[custdb]", l));
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }
    }
}
