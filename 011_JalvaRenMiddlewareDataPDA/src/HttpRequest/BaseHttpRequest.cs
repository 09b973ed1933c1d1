/*
 * Serves as the base for calls to the cloud PDA API. A subclass supplies the action name, and
 * callers use GetBossData for the raw reply text or GetBossData2 for a parsed ReturnModel.
 * GetBossData2 builds on GetBossData, so a transport failure reported by HttpHelper and a reply
 * that cannot be parsed both reach the caller as a ReturnModel with Success false and StatusNo
 * "-9".
 */
using System;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// 调用云端(Boss)PDA接口的基类：POST {PDAApiHost}/api/PDA/PDAApi/{Action}?ShopKey={门店密钥}，
    /// 正文为请求对象的JSON，应答为ReturnModel的JSON。子类只给出接口名(默认为类名)。
    /// </summary>
    public abstract class BaseHttpRequest
    {
        protected string BranchKey { get; private set; }

        protected BaseHttpRequest(string branchKey)
        {
            // A null key is stored as "", so Url never concatenates null.
            BranchKey = branchKey ?? "";
        }

        /// <summary>
        /// 云端接口名
        /// </summary>
        protected virtual string Action
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// 接口地址
        /// </summary>
        public virtual string Url
        {
            // The key is escaped so that characters such as + or & in it cannot break the query
            // string.
            get { return string.Format(RequestUrl.PDASync, Action) + "?ShopKey=" + Uri.EscapeDataString(BranchKey); }
        }

        /// <summary>
        /// 发送请求并返回应答原文；网络失败时返回失败的ReturnModel的JSON(Success为false，Message为原因)
        /// </summary>
        public virtual string GetBossData<TReq>(TReq req)
        {
            string body = JsonConvert.SerializeObject(req);
            var res = HttpHelper.PostHttp(Url, body);
            // Only the URL and the success flag are logged, not the request or reply body.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:" + GetType().Name, "url:" + Url + " success:" + res.Item1);
            if (!res.Item1)
            {
                // A failure is wrapped in the same JSON shape as a real reply, so GetBossData2
                // parses both the same way.
                return JsonConvert.SerializeObject(new ReturnModel<string> { Success = false, Data = "", Message = res.Item2, StatusNo = "-9" });
            }
            return res.Item2;
        }

        /// <summary>
        /// 发送请求并把应答解析为ReturnModel&lt;TResp&gt;；无法解析时返回失败结果
        /// </summary>
        public virtual ReturnModel<TResp> GetBossData2<TReq, TResp>(TReq req)
        {
            string str = GetBossData(req);
            try
            {
                // A reply that deserializes to null, such as the text "null", falls through to the
                // failure result, with the raw text as Message.
                var rm = JsonConvert.DeserializeObject<ReturnModel<TResp>>(str);
                if (rm != null)
                {
                    return rm;
                }
            }
            catch (JsonException ex)
            {
                // Only JSON errors are caught here; the parse error's message replaces the raw
                // reply in the failure result.
                str = ex.Message;
            }
            return new ReturnModel<TResp> { Success = false, Message = str, StatusNo = "-9" };
        }
    }
}
