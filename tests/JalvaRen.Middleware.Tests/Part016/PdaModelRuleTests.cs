/*
 * Checks the rounding, text clean-up and unit conversions that the PDA promotion and coupon models
 * apply when their properties are set and read.
 */
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part016
{
    public class PdaModelRuleTests
    {
        [Fact]
        public void PromotionAmountsRoundAwayFromZeroAndReduceUsesRawValues()
        {
            var resp = new PromotionRespForApi { SourceAmt = 10.005m, SaleAmt = 4.999m };
            // Two decimal places, midpoint away from zero: 10.005 reads 10.01, where banker's
            // rounding would give 10.00.
            Assert.Equal(10.01m, resp.SourceAmt);
            Assert.Equal(5.00m, resp.SaleAmt);
            // 10.005 - 4.999 = 5.006, rounded once: 5.01 (not 10.01 - 5.00)
            Assert.Equal(5.01m, resp.ReduceAmt);

            var item = new PromotionRespItemForApi { Qty = 1.005m, Amt = 2.0005m };
            // Qty keeps two places but Amt keeps three, so 2.0005 reads 2.001.
            Assert.Equal(1.01m, item.Qty);
            Assert.Equal(2.001m, item.Amt);
        }

        [Fact]
        public void ItemSizeTextNullReadsEmpty()
        {
            // Text equal to null in any letter case, once spaces are trimmed, reads as empty; a
            // real null stays null.
            Assert.Equal("", new PromotionRespItemForApi2 { item_size = "NULL" }.item_size);
            Assert.Equal("", new BitItemInfo { item_size = " null " }.item_size);
            Assert.Equal("", new SsPrGetItemDetail { item_size = "Null" }.item_size);
            Assert.Equal("500g", new SsPrGetItemDetail { item_size = "500g" }.item_size);
            Assert.Null(new PromotionRespItemForApi2 { item_size = null }.item_size);
        }

        [Fact]
        public void ItemDetailCountIsOneWhenQtyZero()
        {
            // A zero quantity counts as "1"; any other quantity reads as its decimal text.
            Assert.Equal("1", new SsPrGetItemDetail { sale_qty = 0m }.count);
            Assert.Equal("2.5", new SsPrGetItemDetail { sale_qty = 2.5m }.count);
        }

        [Fact]
        public void CouponCentsAndYuanConvert()
        {
            // Prices go from yuan to cents by × 100 and back by ÷ 100; a discount of 85 reads
            // 0.85.
            Assert.Equal(1234, new GoodsItemRequest { salePriceApp = 12.34m }.salePrice);
            Assert.Equal(19.99m, new ConsumeCouponGoodsDetails { salePrice = 1999 }.salePriceForApp);
            Assert.Equal(0.0m, new ConsumeCouponGoodsDetails().salePriceForApp);
            Assert.Equal(0.85m, new ZTCouponResponse { discount = 85 }.discountForApp);
        }

        [Theory]
        [InlineData("0", "全场折扣券")]
        [InlineData("3", "单品代金券")]
        [InlineData("9", "")]
        [InlineData(null, "")]
        public void CouponTypeNameMapsKnownCodesOnly(string code, string name)
        {
            // Codes outside the known ones, and null, give an empty name.
            Assert.Equal(name, new ZTCouponResponse { couponType = code }.couponTypeName);
        }
    }
}
