/*
 * Checks business rules that run before any database or HTTP call: early refusal of requests that
 * lack a required key, and the Create factories that pick a class from the configured product
 * code. Each test gets a fresh SystemSetConfigModel on the shared SystemSetConfigHelper.Current.
 * Dispose puts the earlier model back, so tests in the shared collection never see each other's
 * product code.
 */
using System;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.GetBranchListQuery;
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI;
using JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.DWT;
using JalvaRen.Middleware.Business.MerchantAssistant.OrderProcss.SelfBuy;
using JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo.MagneticStripeCardsVipPay;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// Rules of the business groups that hold before any database or cloud is reached.
    /// </summary>
    [Collection("Part008 shared state")]
    public class CoreRuleTests : IDisposable
    {
        /// <summary>
        /// Field initialisers run before the constructor body replaces the model, so this holds
        /// whatever model was current before the test, ready for Dispose.
        /// </summary>
        private readonly SystemSetConfigModel _saved = SystemSetConfigHelper.Current.SystemSetModel;

        public CoreRuleTests()
        {
            SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
        }

        public void Dispose()
        {
            SystemSetConfigHelper.Current.SystemSetModel = _saved;
        }

        [Fact]
        public void Requests_without_their_key_are_refused_before_the_data_layer()
        {
            // An Imei of a single space is refused, so the check treats blank text as missing, not
            // only empty text.
            var device = DeviceImeiCore.Instance.GetMachineCode(new GetMachineCodeReq { Imei = " " });
            Assert.False(device.Success);
            Assert.Equal("获取设备编号时，imei不能为空", device.Message);

            // A request with nothing set has no sheet number, and Refund2 answers with status
            // "-16" and this message without going further.
            var refund = CommonBLL.Instance.Refund2(new MaPrVipCostAndPayReq());
            Assert.False(refund.Success);
            Assert.Equal("-16", refund.StatusNo);
            Assert.Equal("SheetNo参数不能为空", refund.Message);
        }

        /// <summary>
        /// Each row pairs a product code with the class each of the four factories must return.
        /// Code "15" gets the MELROVAN branch and order classes but shares
        /// MagneticStripeCardsVipPayWX with code "4". Code "2" gets the default card payment.
        /// </summary>
        [Theory]
        [InlineData("4", typeof(WXMaPrGetBranchListQuery), typeof(MagneticStripeCardsVipPayWX), typeof(DefaultOrderProcessJobBI), typeof(DefaultOrderProcessDWTJobBI))]
        [InlineData("15", typeof(MELROVANMaPrGetBranchListQuery), typeof(MagneticStripeCardsVipPayWX), typeof(MELROVANOrderProcessJobBI), typeof(MELROVANOrderProcessDWTJobBI))]
        [InlineData("2", typeof(YSMaPrGetBranchListQuery), typeof(MagneticStripeCardsVipPayDefault), typeof(DefaultOrderProcessJobBI), typeof(DefaultOrderProcessDWTJobBI))]
        public void The_product_code_picks_the_edition_of_each_group(string code, Type branches, Type cardPay, Type orderJob, Type dwtJob)
        {
            // The four calls below return different classes as this value changes between rows, so
            // Create reads the code from the installed model when it is called.
            SystemSetConfigHelper.Current.SystemSetModel.Product.Code = code;
            Assert.IsType(branches, AbsMaPrGetBranchListQueryCore.Create());
            Assert.IsType(cardPay, AbsMagneticStripeCardsVipPay.Create());
            Assert.IsType(orderJob, AbsOrderProcessJobBI.Create());
            Assert.IsType(dwtJob, AbsOrderProcessDWTJobBI.Create());
        }
    }
}
