/*
 * Fetches a customer image mapping by forwarding the request through an HTTP-request data class
 * built with the inherited branchKey. It logs the serialized result and returns only its Data
 * object, not a stream. Unlike the neighbouring endpoints it derives from BaseBLL and performs no
 * signature check.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.WebApi.Attribute;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.PDA;
using System;
using System.Reflection;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 客户图片映射表
    /// </summary>
    public class CustImgSettingRemote : BaseBLL
    {
        /// <summary>
        /// 获取客户图片映射
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "/CustImgSetting/GetCustImgSetting", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        public CustImgSetting GetCustImgSetting(CustImgSettingRequest req)
        {
            var ret = new ReturnModel<CustImgSetting>()
            {
                Data = new CustImgSetting()
            };
            try
            {
                // GetBossData2 receives the request and expected response types as generic
                // arguments. Its whole return value replaces ret, so the default mapping is
                // discarded on success.
                ret = new JalvaRen.Middleware.Data.PDA.HttpRequest.CustImgSetting(branchKey).GetBossData2<CustImgSettingRequest, CustImgSetting>(req);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:CustImgSettingRemote GetCustImgSetting:",
                    "GetCustImgSetting,  result:" + JsonConvert.SerializeObject(ret));
                // If the call yields a null model, the null-conditional returns null instead of
                // throwing.
                return ret?.Data;
            }
            catch (Exception ex)
            {
                this.ResultException(ref ret, ex, this.GetType().ToString(), MethodInfo.GetCurrentMethod().Name);
                // After the shared handler has recorded the failure, the exception is thrown
                // again, so the caller receives an exception rather than a model.
                throw ex;
            }
        }

    }
}
