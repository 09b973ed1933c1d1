using System;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.BranchDI;
using JalvaRen.Middleware.Data.MerchantAssistant.CustomerDI;
using JalvaRen.Middleware.Data.MerchantAssistant.ItemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.PurchaseOrderDI;
using JalvaRen.Middleware.Data.MerchantAssistant.SaleReDI.PayStrategyBak;
using JalvaRen.Middleware.Data.MerchantAssistant.StockDI;
using JalvaRen.Middleware.Data.MerchantAssistant.TransferDI;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI;
using JalvaRen.Middleware.Data.MerchantAssistant.WPTDI.UpdateWPTOrderHelper;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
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
        /// Swaps in a model holding only the product code. The helper is shared, so the original
        /// model is restored even if an assertion throws.
        /// </summary>
        private static void WithProduct(string code, Action act)
        {
            var helper = SystemSetConfigHelper.Current;
            var saved = helper.SystemSetModel;
            helper.SystemSetModel = new SystemSetConfigModel() { Product = new SystemSetProduct() { Code = code } };
            try { act(); }
            finally { helper.SystemSetModel = saved; }
        }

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
            var plain = new MaTPayssDetailReq() { PayAmt = 10 };
            // Any platform or shop discount selects the discount strategy, while a plain pay
            // amount gets the default one.
            var discounted = new MaTPayssDetailReq() { PlatformDiscountAmount = 2, ShopDiscountAmount = 0 };
            Assert.IsType<DefaultPayStrategyBak>(AbsPayStrategyBak.CreatePayStrategy(plain, null));
            var strategy = AbsPayStrategyBak.CreatePayStrategy(discounted, null);
            Assert.IsType<DiscountPayStrategyBak>(strategy);
            // The strategy keeps the very request object it was given, not a copy.
            Assert.Same(discounted, strategy.PayInfo);

            var req = new UpdateWPTOrderStatusReq() { SheetNo = "W1" };
            var wpt = AbsUpdateWPTOrderHelper.Create(req, null);
            Assert.IsType<DefaultUpdateWPTOrderHelper>(wpt);
            Assert.Same(req, wpt.ReqObj);
        }
    }
}
