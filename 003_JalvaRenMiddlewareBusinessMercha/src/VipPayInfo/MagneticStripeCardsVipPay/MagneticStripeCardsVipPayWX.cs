/*
 * Swipe-card lookup that encrypts the card number with EncryptHelper.WX_Sn_Encrypt and queries the
 * database once, with no fallback.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo.MagneticStripeCardsVipPay
{
    /// <summary>
    /// 刷卡付款（卡号加密处理）
    /// </summary>
    public class MagneticStripeCardsVipPayWX : AbsMagneticStripeCardsVipPay
    {
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            // This overwrites ReqObj.VipNo in place, so calling the method twice on the same
            // request encrypts the number twice.
            ReqObj.VipNo = EncryptHelper.WX_Sn_Encrypt(ReqObj.VipNo);
            return AbsVipPayInfoDI.Create(ReqObj.MELROVANCustId).GetVipPayDetail(ReqObj);
        }
    }
}
