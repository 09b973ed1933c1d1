/*
 * Base for swipe-card member lookup. Create picks a subclass from the product code; the caller
 * then sets ReqObj and calls GetVipPayDetail on the returned instance.
 */
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo.MagneticStripeCardsVipPay
{
    public class AbsMagneticStripeCardsVipPay
    {
        /// <summary>
        /// 请求dto
        /// </summary>
        public MaPrGetVipPayDetailReq ReqObj { get; set; }

        /// <summary>
        /// 创建一个公司对象实列
        /// </summary>
        public  static AbsMagneticStripeCardsVipPay Create()
        {
            AbsMagneticStripeCardsVipPay absPdaGoodsInfoBI = null;
            // Create never returns null: codes not listed here fall to the default case.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "18":
                case "4": // 与18一样需要对卡号特殊处理
                case "19": // 与18一样需要对卡号特殊处理
                case "21":
                case "29":
                case "15":
                    // These editions all use the fixed VELTELIX card-number encryption before the
                    // database lookup.
                    absPdaGoodsInfoBI = new MagneticStripeCardsVipPayWX();
                    break;
                // Every other code uses the per-customer key encryption, which falls back to the
                // plain card number.
                default:
                    absPdaGoodsInfoBI = new MagneticStripeCardsVipPayDefault();
                    break;
            }
            return absPdaGoodsInfoBI;
        }
        public virtual ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            // The base returns null, so only instances obtained from Create give a real result.
            return null;
        }
    }
}
