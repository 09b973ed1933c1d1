/*
 * Looks up member details for magnetic-stripe cards, whose card number is encrypted before the
 * data layer is queried. Create picks an implementation from the global product code rather than
 * from the request, and the caller must set ReqObj before GetVipDetail. The default variant reads
 * a key from the customer's configuration and encrypts the card number through BelmevelDI. It
 * queries with that value and repeats the query with the unencrypted request when the first status
 * is "-16". The WX variant encrypts CardId in place and queries once. Both return the first row of
 * the first table or an empty object, and neither catches exceptions.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest;
using JalvaRen.Middleware.Data.MerchantAssistant.SystemDI;
using JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Linq;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipInfo.VipInfoBIHelper.MagneticStripeCardsVipInfoHelper
{
    /// <summary>
    /// AbsMagneticStripeCardsVipInfoHelper
    /// </summary>
    public class AbsMagneticStripeCardsVipInfoHelper
    {
        /// <summary>
        /// Gets or sets the req object.
        /// </summary>
        /// <value>The req object.</value>
        public GetVipDetailReq ReqObj { get; set; }

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns>AbsMagneticStripeCardsVipInfoHelper.</returns>
        public static AbsMagneticStripeCardsVipInfoHelper Create()
        {
            AbsMagneticStripeCardsVipInfoHelper result = null;
            // Codes 27, 2 and 9 use the configured key with the external Belmevel call; every other
            // code, including the listed ones and unknown codes, uses WX_Sn_Encrypt.
            switch (SystemSetConfigHelper.Current.SystemSetModel.Product.Code)
            {
                case "27":
                case "2":
                case "9":
                    result = new DefaultMagneticStripeCardsVipInfoHelper();
                    break;
                // This group and the default branch build the same type, so listing a code here
                // changes nothing; only moving it to the first group does.
                case "18":
                case "4":
                case "19":
                case "21":
                case "29":
                case "15":
                    result = new WXMagneticStripeCardsVipInfoHelper();
                    break;
                default:
                    result = new WXMagneticStripeCardsVipInfoHelper();
                    break;
            }
            return result;
        }


        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public virtual ReturnModel<object> GetVipDetail()
        {
            return null;
        }
    }

    /// <summary>
    /// DefaultMagneticStripeCardsVipInfoHelper
    /// </summary>
    public class DefaultMagneticStripeCardsVipInfoHelper : AbsMagneticStripeCardsVipInfoHelper
    {
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public override ReturnModel<object> GetVipDetail()
        {
            var returnModel = new ReturnModel<object>() { Data = new object() };
            //1.加密处理
            var encryptedVipNo = GetEncryptedVipNo();
            //2.调接口过滤会员信息数据
            var encryptedResult = AbsVipInfoDI.Create(ReqObj.MELROVANCustId).GetVipDetail(new GetVipDetailReq() { CardId = encryptedVipNo, CardType = ReqObj.CardType });
            // A status of "-16" triggers a second query with the original request; any other
            // status goes on to read the encrypted result's first table.
            if (encryptedResult.StatusNo == (-16).ToString())
            {
                // ReqObj is never changed in this class, so this query uses the plain card number
                // the caller sent.
                var plainRows = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(ReqObj.MELROVANCustId).GetVipDetail(ReqObj).Data.Tables[0]));
                return returnModel.SuccessResult1()
                 .SuccessResult2(plainRows?.FirstOrDefault() != null ? plainRows?.FirstOrDefault() : new object())
                 .SuccessResult3("成功")
                 .SuccessResult4("", "")
                 .SuccessResult5(0);
            }
            // An empty table leaves the payload as an empty object, as in the fallback branch.
            var vipRows = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(encryptedResult.Data.Tables[0]));
            returnModel.SuccessResult1()
               .SuccessResult2(vipRows?.FirstOrDefault() != null ? vipRows?.FirstOrDefault() : new object())
               .SuccessResult3("成功")
               .SuccessResult4("", "")
               .SuccessResult5(0);
            return returnModel;
        }

        private string GetEncryptedVipNo()
        {
            // The key is read from this customer's "pos_vipic_pw" setting on every call.
            var pw = AbsSystemDI.Create(ReqObj.MELROVANCustId).GetConfigValue("pos_vipic_pw");
            // Only the Data of the response is kept as the encrypted card number; its status is
            // not examined.
            return BelmevelDI.Instance.ReGetBossData<MsgDTO, string>(new MsgDTO() { Key = pw, Str = ReqObj.CardId }).Data;
        }

        /// <summary>
        /// Resolves to the named executable inside the application's base directory.
        /// </summary>
        public string AppFile { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalvaRen.BelmevelExe.exe");

    }

    /// <summary>
    /// WXMagneticStripeCardsVipInfoHelper
    /// </summary>
    public class WXMagneticStripeCardsVipInfoHelper : AbsMagneticStripeCardsVipInfoHelper
    {
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public override ReturnModel<object> GetVipDetail()
        {
            var returnModel = new ReturnModel<object>() { Data = new object() };
            // CardId is overwritten on the shared request, so the caller sees the encrypted value,
            // and a second call with the same request would encrypt it again.
            ReqObj.CardId = EncryptHelper.WX_Sn_Encrypt(ReqObj.CardId);
            var vipRows = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(ReqObj.MELROVANCustId).GetVipDetail(ReqObj).Data.Tables[0]));
            return returnModel.SuccessResult1()
                                          .SuccessResult2(vipRows?.FirstOrDefault() != null ? vipRows?.FirstOrDefault() : new object())
                                          .SuccessResult3("成功")
                                          .SuccessResult4("", "")
                                          .SuccessResult5(0);
        }
    }
}
