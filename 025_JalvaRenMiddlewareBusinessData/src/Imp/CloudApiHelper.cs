/*
 * Every cloud call goes through one path here. The action name is put into the URL template, the
 * request is serialized to JSON and posted as UTF-8, and the reply body is read as a KmmResult
 * whose data is T. A transport failure, a body that does not parse, or a body that deserializes to
 * null each produce a NetErrorCode result and a log line with the URL. The untyped Post reuses the
 * generic one with object data.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Model.Data.UI;
using Newtonsoft.Json;
using System;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 云端接口调用：把请求对象序列化为JSON，POST到 RequestUrl 模板填入接口名后的地址，
    /// 应答按 KmmResult 反序列化。网络失败或应答无法解析时 code 为 NetErrorCode，msg 为原因。
    /// </summary>
    public static class CloudApiHelper
    {
        /// <summary>
        /// 网络或应答异常时的返回码
        /// </summary>
        public const string NetErrorCode = "-1";

        /// <summary>
        /// 调用云端接口，应答的 data 为 T
        /// </summary>
        public static KmmResult<T> Post<T>(string urlTemplate, string action, object request)
        {
            // The action fills the template's {0}. A template without {0} ignores the action, and
            // a template with a higher index such as {1} throws FormatException.
            string url = string.Format(urlTemplate, action);
            // A null request is sent as an empty JSON object, so the endpoint always receives a
            // body.
            string json = request == null ? "{}" : JsonConvert.SerializeObject(request);
            Tuple<bool, string> res = HttpHelper.PostHttp(url, json, "UTF-8");
            if (res.Item1)
            {
                try
                {
                    KmmResult<T> result = JsonConvert.DeserializeObject<KmmResult<T>>(res.Item2);
                    // A body of "null" deserializes to null and falls through to the failure path
                    // below, which logs the body and returns it as msg.
                    if (result != null)
                    {
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "云端应答解析异常:" + url, ex);
                    return Error<T>(ex.Message);
                }
            }
            LogWriter.Current.WriteText(AllowLogType.Error, "云端接口调用失败:" + url, res.Item2);
            return Error<T>(res.Item2);
        }

        /// <summary>
        /// 调用云端接口，只关心返回码
        /// </summary>
        public static KmmResultBase Post(string urlTemplate, string action, object request)
        {
            // Data is read as object, so any reply shape parses. Callers only see the base result
            // fields.
            return Post<object>(urlTemplate, action, request);
        }

        private static KmmResult<T> Error<T>(string msg)
        {
            KmmResult<T> result = new KmmResult<T>();
            result.Error(NetErrorCode);
            // msg is set after Error(...), so it carries the failure text passed in.
            result.msg = msg;
            return result;
        }
    }
}
