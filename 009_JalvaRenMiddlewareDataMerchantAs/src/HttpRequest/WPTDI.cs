using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest
{
    /// <summary>
    /// 微平台订单接口：把订单状态修改提交到 {WPTApiHost}/api/mall/Order/UpdateWPTOrderStatus
    /// </summary>
    public class WPTDI
    {
        public static WPTDI Instance { get; } = new WPTDI();

        /// <summary>
        /// Posts req as JSON. IsOk is the platform's data flag; a failed post gives IsOk false
        /// with the error text as msg.
        /// </summary>
        public UpdateWPTOrderStatus_Resp UpdateWPTOrderStatus<T>(T req)
        {
            string url = string.Format(RequestUrl.WPT, "UpdateWPTOrderStatus");
            var res = HttpHelper.PostHttp(url, JsonConvert.SerializeObject(req));
            LogWriter.Current.WriteText(AllowLogType.Pda, "MerchantAssistant:WPTDI", "url:" + url + " success:" + res.Item1);
            if (!res.Item1)
            {
                return new UpdateWPTOrderStatus_Resp { IsOk = false, msg = res.Item2, errmsg = res.Item2 };
            }
            var resp = JsonConvert.DeserializeObject<UpdateWPTOrderStatus_Resp>(res.Item2) ?? new UpdateWPTOrderStatus_Resp { msg = "返回为空" };
            resp.IsOk = resp.data;
            // The platform answers success with code "0"; WPTBI takes success as "0000". Other codes pass through as sent.
            resp.code = resp.IsOk && resp.code == "0" ? "0000" : resp.code;
            return resp;
        }
    }
}
