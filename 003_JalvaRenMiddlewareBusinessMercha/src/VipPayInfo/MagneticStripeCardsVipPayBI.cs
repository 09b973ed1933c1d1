/*
 * Swipe-card entry point: it picks the product-specific lookup and runs it with this object's
 * request.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo.MagneticStripeCardsVipPay;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo
{
    /// <summary>
    /// 传统刷卡业务处理类
    /// </summary>
    public class MagneticStripeCardsVipPayBI: AbsVipPayBI
    {
        /// <summary>
        /// 获取VIP 付款信息 刷卡付款时使用
        /// </summary>
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            // A new instance is created for each call, so no state carries over between lookups.
            AbsMagneticStripeCardsVipPay absMl = AbsMagneticStripeCardsVipPay.Create();
            // ReqObj must be set before GetVipPayDetail, because every subclass reads VipNo and
            // MELROVANCustId from it.
            absMl.ReqObj = this.ReqObj;
            return absMl.GetVipPayDetail();
        }
    }
}
