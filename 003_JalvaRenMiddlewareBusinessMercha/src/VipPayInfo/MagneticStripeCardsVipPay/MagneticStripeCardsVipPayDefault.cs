/*
 * Swipe-card lookup for product codes without the fixed encryption. In middle-platform mode it
 * queries the platform directly. Otherwise it encrypts the card number with a per-customer key and
 * queries the database. If the database reports an unrecognised card, it retries once with the
 * original request.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipPayInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipPayInfo.MagneticStripeCardsVipPay
{
    public class MagneticStripeCardsVipPayDefault : AbsMagneticStripeCardsVipPay
    {
        public override ReturnModel<MaPrGetVipPayDetailResp> GetVipPayDetail()
        {
            var returnModel = new ReturnModel<MaPrGetVipPayDetailResp>() { Data = new MaPrGetVipPayDetailResp() };

            // The platform path skips encryption and receives the card number exactly as swiped.
            if (JalvaRen.Middleware.Data.PDA.HttpRequestZT.IsCyraVia())
            {
                return DefaultVipPayCommonBIZT.GetVipPayDetailZT(ReqObj.VipNo);
            }

            //是卡加密处理
            var encryptedVipNo = GetEncryptedVipNo();
            // The new request carries only the encrypted VipNo. ReqObj's customer id is used to
            // pick the data-access object and is not copied into the request.
            returnModel = AbsVipPayInfoDI.Create(ReqObj.MELROVANCustId).GetVipPayDetail(new MaPrGetVipPayDetailReq()
            {
                VipNo = encryptedVipNo,
            });

            if (returnModel.Success == true)
            {
                // The retry happens only on a successful call with status "-16" whose message
                // contains "无法识别". It then sends the untouched ReqObj with the plain card number,
                // and all other outcomes are returned as they are.
                if (returnModel.StatusNo == (-16).ToString() && returnModel.Message.Contains("无法识别"))
                {
                    returnModel = AbsVipPayInfoDI.Create(ReqObj.MELROVANCustId).GetVipPayDetail(ReqObj);
                }
            }
            return returnModel;
        }

        #region 方法
        private string GetEncryptedVipNo()
        {
            // The key is the customer's "pos_vipic_pw" configuration value.
            var posVipicPw = AbsSystemDI.Create(ReqObj.MELROVANCustId).GetConfigValue("pos_vipic_pw");

            // Only the Data of the KmdesDI reply is used as the encrypted number.
            return KmdesDI.Instance.ReGetBossData<MsgDTO, string>(new MsgDTO()
            {
                Key = posVipicPw,
                Str = ReqObj.VipNo
            }).Data;
        }
        #endregion

        /// <summary>
        /// 加密卡程序文件
        /// </summary>
        public string AppFile { get; set; } = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvaRen.KmdesExe.exe");

    }
}
