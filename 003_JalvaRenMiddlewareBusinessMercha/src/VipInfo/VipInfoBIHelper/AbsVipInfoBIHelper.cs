/*
 * Chooses how a member-detail request is served from its CardType and returns the result as a
 * ReturnModel. Create builds the matching helper and then attaches the request, and GetVipDetail
 * relies on ReqObj being set this way first. The magnetic-stripe helper hands the request to a
 * second factory keyed by product code. The default helper queries the data layer with the request
 * as given, turns the first row of the first result table into the payload, and routes any
 * exception into the same model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.VipInfo.VipInfoBIHelper.MagneticStripeCardsVipInfoHelper;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.VipInfoDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Reflection;

namespace JalvaRen.Middleware.Business.MerchantAssistant.VipInfo.VipInfoBIHelper
{
    /// <summary>
    /// AbsVipInfoBIHelper
    /// </summary>
    public class AbsVipInfoBIHelper
    {
        /// <summary>
        /// 会员详情
        /// </summary>
        /// <value>The req obj.</value>
        public GetVipDetailReq ReqObj { get; set; }

        /// <summary>
        /// Creates the specified req object.
        /// </summary>
        /// <param name="reqObj">The req object.</param>
        /// <returns>AbsVipInfoBIHelper.</returns>
        public static AbsVipInfoBIHelper Create(GetVipDetailReq reqObj)
        {
            AbsVipInfoBIHelper result = null;
            // Only the exact string "1" selects the magnetic-stripe path; null, blank, "01" or "
            // 1" all get the default helper.
            if (!string.IsNullOrWhiteSpace(reqObj.CardType) && reqObj.CardType == "1")
            {
                result = new MagneticStripeCardsVipInfoBIHelper();
            }
            else
            {
                result = new DefaultVipInfoBIHelper();
            }
            // Subclasses read ReqObj inside GetVipDetail, so the request must be attached before
            // that call.
            result.ReqObj = reqObj;
            return result;
        }

        /// <summary>
        /// 获取会员详情
        /// </summary>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public virtual ReturnModel<object> GetVipDetail()
        {
            return null;
        }
    }

    /// <summary>
    /// MagneticStripeCardsVipInfoBIHelper
    /// </summary>
    public class MagneticStripeCardsVipInfoBIHelper : AbsVipInfoBIHelper
    {
        public override ReturnModel<object> GetVipDetail()
        {
            // The inner helper gets the same request object, so changes it makes to ReqObj, such
            // as rewriting CardId, are seen by the caller.
            var vipInfo = MagneticStripeCardsVipInfoHelper.AbsMagneticStripeCardsVipInfoHelper.Create();
            vipInfo.ReqObj = ReqObj;
            return vipInfo.GetVipDetail();
        }
    }

    /// <summary>
    /// DefaultVipInfoBIHelper
    /// </summary>
    public class DefaultVipInfoBIHelper : AbsVipInfoBIHelper
    {
        /// <summary>
        /// 获取会员详情
        /// </summary>
        /// <returns>ReturnModel&lt;System.Object&gt;.</returns>
        public override ReturnModel<object> GetVipDetail()
        {
            var returnModel = new ReturnModel<object>() { Data = new object() };
            try
            {
                // Json.NET writes a DataTable as an array of row objects, hence the JArray cast;
                // an empty table makes FirstOrDefault null and the payload an empty object.
                var vipRows = (JArray)JsonConvert.DeserializeObject(JsonConvert.SerializeObject(AbsVipInfoDI.Create(ReqObj.MELROVANCustId).GetVipDetail(ReqObj).Data.Tables[0]));
                return returnModel.SuccessResult1()
                                  .SuccessResult2(vipRows?.FirstOrDefault() != null ? vipRows?.FirstOrDefault() : new object())
                                  .SuccessResult3("成功")
                                  .SuccessResult4("", "")
                                  .SuccessResult5(0);
            }
            catch (Exception ex)
            {
                // The exception, this type's name and the method name are passed in, and the model
                // is filled by reference before it is returned.
                DBHelper.Instance.ResultException<object>(ref returnModel, "", ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return returnModel;
            }
        }
    }

}
