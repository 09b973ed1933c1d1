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
        public void First_commit_factories(string code, Type customer, Type wpt)
        {
            WithProduct(code, () =>
            {
                Assert.IsType(customer, AbsCustomerDI.Create("1"));
                Assert.IsType(wpt, AbsWPTDI.Create("1"));
            });
        }

        [Theory]
        [InlineData("15", typeof(ItemXWZXDI), typeof(PurchaseOrderXWZXDI), typeof(TransferXWZXDI), typeof(StockXWZXDI), typeof(BranchXWZXDI))]
        [InlineData("24", typeof(ItemYSDI), typeof(PurchaseOrderYSZYDI), typeof(TransferYSZYDI), typeof(StockDefaultDI), typeof(BranchDefaultDI))]
        [InlineData("27", typeof(ItemZYDI), typeof(PurchaseOrderYSZYDI), typeof(TransferYSZYDI), typeof(StockDefaultDI), typeof(BranchDefaultDI))]
        [InlineData("18", typeof(ItemDefaultDI), typeof(PurchaseOrderWXDI), typeof(TransferDefaultDI), typeof(StockDefaultDI), typeof(BranchWXDI))]
        [InlineData("99", typeof(ItemDefaultDI), typeof(PurchaseOrderDefaultDI), typeof(TransferDefaultDI), typeof(StockDefaultDI), typeof(BranchWXDI))]
        public void Added_factories(string code, Type item, Type po, Type transfer, Type stock, Type branch)
        {
            WithProduct(code, () =>
            {
                Assert.IsType(item, AbsItemDI.Create("1"));
                Assert.IsType(po, AbsPurchaseOrderDI.Create("1"));
                Assert.IsType(transfer, AbsTransferDI.Create("1"));
                Assert.IsType(stock, AbsStockDI.Create("1"));
                Assert.IsType(branch, AbsBranchDI.Create("1"));
            });
            Assert.Equal("7", ((BranchXWZXDI)AbsBranchDI.CreateBranchXWZXDI("1", "7")).BranchNo);
            var wx = (BranchWXDI)AbsBranchDI.CreateBranchWXDI("7", "1");
            Assert.Equal(new[] { "7", "1" }, new[] { wx.BranchNo, wx.DeliveryFlag });
        }

        [Fact]
        public void Helpers_chosen_from_the_request()
        {
            var plain = new MaTPayssDetailReq() { PayAmt = 10 };
            var discounted = new MaTPayssDetailReq() { PlatformDiscountAmount = 2, ShopDiscountAmount = 0 };
            Assert.IsType<DefaultPayStrategyBak>(AbsPayStrategyBak.CreatePayStrategy(plain, null));
            var strategy = AbsPayStrategyBak.CreatePayStrategy(discounted, null);
            Assert.IsType<DiscountPayStrategyBak>(strategy);
            Assert.Same(discounted, strategy.PayInfo);

            var req = new UpdateWPTOrderStatusReq() { SheetNo = "W1" };
            var wpt = AbsUpdateWPTOrderHelper.Create(req, null);
            Assert.IsType<DefaultUpdateWPTOrderHelper>(wpt);
            Assert.Same(req, wpt.ReqObj);
        }
    }
}
