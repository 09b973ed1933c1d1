using System;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// Calls one operation of the head-office merchant-assistant API: the request is posted as
    /// JSON to {MerchantAssistantApiHost}/api/MerchantAssistantApi/MerchantAssistant/{Action},
    /// and the reply is a ReturnModel envelope. Action is the class name without its "DI" suffix
    /// (SectorAndPwdDI posts to .../SectorAndPwd). A failed call gives Success false, status -9
    /// and the error text as Message.
    /// </summary>
    public abstract class AbsHttpRequestDI
    {
        protected virtual string Action
        {
            get
            {
                string name = GetType().Name;
                return name.EndsWith("DI") ? name.Substring(0, name.Length - 2) : name;
            }
        }

        /// <summary>
        /// Address format with one {0} for the action.
        /// </summary>
        protected virtual string UrlFormat
        {
            get { return RequestUrl.MerchantAssistant; }
        }

        public virtual string Url
        {
            get { return string.Format(UrlFormat, Action); }
        }

        protected string Post<TReq>(string url, TReq req)
        {
            var res = HttpHelper.PostHttp(url, JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:" + GetType().Name, "url:" + url + " success:" + res.Item1);
            if (!res.Item1)
            {
                throw new Exception(res.Item2);
            }
            return res.Item2;
        }

        protected ReturnModel<TResp> PostForModel<TReq, TResp>(string url, TReq req)
        {
            try
            {
                var rm = JsonConvert.DeserializeObject<ReturnModel<TResp>>(Post(url, req));
                if (rm != null)
                {
                    return rm;
                }
                return new ReturnModel<TResp>() { Success = false, StatusNo = "-9", Message = "返回为空" };
            }
            catch (Exception ex)
            {
                return new ReturnModel<TResp>() { Success = false, StatusNo = "-9", Message = ex.Message };
            }
        }

        private static string Query(string url, string custId, string branchNo)
        {
            return url + (url.Contains("?") ? "&" : "?") + "CustId=" + Uri.EscapeDataString(custId ?? "") + "&BranchNo=" + Uri.EscapeDataString(branchNo ?? "");
        }

        public virtual ReturnModel<TResp> GetBossData<TReq, TResp>(TReq req)
        {
            return PostForModel<TReq, TResp>(Url, req);
        }

        /// <summary>
        /// GetBossData for a call whose reply carries no data the caller reads.
        /// </summary>
        public virtual ReturnModel<object> GetBossData<TReq>(TReq req)
        {
            return GetBossData<TReq, object>(req);
        }

        /// <summary>
        /// Same as GetBossData, tried a second time when the first call fails.
        /// </summary>
        public virtual ReturnModel<TResp> ReGetBossData<TReq, TResp>(TReq req)
        {
            var rm = GetBossData<TReq, TResp>(req);
            if (rm.Success)
            {
                return rm;
            }
            return GetBossData<TReq, TResp>(req);
        }

        /// <summary>
        /// GetBossData for a given customer and branch (sent as CustId and BranchNo in the query
        /// string).
        /// </summary>
        public virtual ReturnModel<TResp> GetBossData3<TReq, TResp>(TReq req, string custId, string branchNo)
        {
            return PostForModel<TReq, TResp>(Query(Url, custId, branchNo), req);
        }

        /// <summary>
        /// A call back to the head office on the MerchantAssistantCallBack address, for a given
        /// customer and branch; its callers take the reply's Data (default when the call failed).
        /// </summary>
        public virtual TResp GetBossData4<TReq, TResp>(TReq req, string custId, string branchNo)
        {
            return PostForModel<TReq, TResp>(Query(string.Format(RequestUrl.MerchantAssistantCallBack, Action), custId, branchNo), req).Data;
        }

        /// <summary>
        /// Reports req under the duplex channel key; the reply is ignored and a failure is only
        /// logged.
        /// </summary>
        public virtual void GetBossData4<TReq>(TReq req, string dupleKey)
        {
            try
            {
                Post(Url + "?DupleKey=" + Uri.EscapeDataString(dupleKey ?? ""), req);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:" + GetType().Name, ex.Message);
            }
        }
    }
}
