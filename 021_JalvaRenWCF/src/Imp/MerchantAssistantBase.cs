/*
 * Serves as a base for service endpoints. When the product code is "15", it reads a "token"
 * request header of the form id#branch. It validates access tokens against the business layer and
 * caches successes in a static, lock-guarded list. Each cache entry lasts two hours, and the whole
 * list is emptied every six hours. It serializes ReturnModel results to indented JSON with a fixed
 * date format and returns them as UTF-8 streams, optionally logging the request, elapsed time and
 * response.
 */
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ResDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace JalvaRen.WCF.Imp
{
    public class MerchantAssistantBase
    {
        /// <summary>
        /// Set six hours after type initialization; once passed, the next validation clears the
        /// whole cache and moves this forward another six hours.
        /// </summary>
        private static DateTime LastClearDate = DateTime.Now.AddHours(6);
        /// <summary>
        /// Each entry pairs a token with its expiry time; shared by all instances and threads, so
        /// every access goes through the lock below.
        /// </summary>
        private static List<Tuple<string, DateTime>> ValidatedAccessTokens = new List<Tuple<string, DateTime>>();
        private static readonly object ValidatedAccessTokensLock = new object();
        /// <summary>
        /// 店铺编码,如果当前店铺是线上店铺
        /// </summary>
        protected string GetBranchNoForDuplex()
        {
            // For any other product code, returns an empty string without reading the header.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "15")
                return "";

            var head = GetHeadForDuplex();
            if (head == null)
            {
                return "";
            }
            else
            {
                // The part after '#', so a header "A#B" gives "B".
                return head[1];
            }
        }

        /// <summary>
        /// 用户员工id,如果当前店铺是线上店铺
        /// </summary>
        protected string GetCustIdForDuplex()
        {
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code != "15")
                return "";

            var head = GetHeadForDuplex();
            if (head == null)
            {
                return "";
            }
            else
            {
                // The part before '#', so "A#B" gives "A".
                return head[0];
            }
        }

        /// <summary>
        /// 获取请求头用户编码#店铺编码
        /// </summary>
        /// <returns></returns>
        private string[] GetHeadForDuplex()
        {
            var token = WCFRESTHeadHelper.GetHeadValue("token");
            if (!string.IsNullOrEmpty(token))
            {
                string[] heads = token.Split('#');
                if (heads != null)
                {
                    // Only exactly two parts count: a token with no '#' or with two '#' characters
                    // yields null, and both callers then return an empty string.
                    if (heads.Count() == 2)
                    {
                        return heads;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 验证访问令牌
        /// </summary>
        /// <returns></returns>
        protected ReturnModel<object> ValidateAccessToken(string accessToken)
        {
            Tuple<string, DateTime> validated;
            lock (ValidatedAccessTokensLock)
            {
                if (LastClearDate < DateTime.Now)
                {
                    ValidatedAccessTokens.Clear();
                    LastClearDate = DateTime.Now.AddHours(6);
                }
                // Only the lookup runs under the lock; the expiry check and the backend call
                // happen outside it.
                validated = ValidatedAccessTokens.Where(x => x.Item1 == accessToken).FirstOrDefault();
            }
            if (validated != null)
            {
                // An expired entry is not removed here; it falls through to the backend call and
                // is replaced at the Remove/Add below.
                if (validated.Item2 > DateTime.Now)
                {
                    return new ReturnModel<object>
                    {
                        Success = true,
                        StatusNo = ((int)ResultCode.Success).ToString(),
                        Message = "成功(缓存)",
                        Data = null,
                        ExtInfo = null,
                    };
                }
            }
            var result = CommonBLL.Instance.ValidateAccessToken(new AuthorityVerificationReq { AccessToken = accessToken });
            // A StoreMemberIsOut status is treated as success and cached too; any other status
            // sets Success false and caches nothing.
            if (result.StatusNo == ((int)ResultCode.Success).ToString() || result.StatusNo == ((int)ResultCode.StoreMemberIsOut).ToString())
            {
                result.Success = true;
                lock (ValidatedAccessTokensLock)
                {
                    // When no entry existed, validated is null and Remove simply returns false.
                    ValidatedAccessTokens.Remove(validated);
                    ValidatedAccessTokens.Add(new Tuple<string, DateTime>(accessToken, DateTime.Now.AddHours(2)));
                }
            }
            else
            {
                result.Success = false;
            }
            return result;
        }
        protected Stream ResultWithLog<T, R>(T Req, ReturnModel<R> result, DateTime logBegin, string funName)
        {
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            // The request uses default serialization, while the response gets indentation and the
            // date format.
            var originalreq = JsonConvert.SerializeObject(Req);
            var original = JsonConvert.SerializeObject(result, Formatting.Indented, timeFormat);
            // Responses over 10000 characters are logged as their length plus the first 10000
            // characters; the returned stream still carries the full text.
            LogWriter.Current.WriteText(JalvaRen.Middleware.Common.Component.SupportComponet.Model.AllowLogType.Pda, funName + " RestApi " + logBegin.ToString()
                , "请求耗时" + (DateTime.Now - logBegin).TotalSeconds.ToString() + "\n请求参数" + originalreq +
                "\n响应结果" + (original.Length > 10000 ? ("长度【" + original.Length + "】" + original.Substring(0, 10000)) : original));
            return new MemoryStream(Encoding.UTF8.GetBytes(original));
        }

        protected Stream Result<R>(ReturnModel<R> result)
        {
            //特殊需求 需要定义时间格式
            IsoDateTimeConverter timeFormat = new IsoDateTimeConverter();
            timeFormat.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            // Same serialization as ResultWithLog, but without logging.
            string original = JsonConvert.SerializeObject(result, Formatting.Indented, timeFormat); ;
            return new MemoryStream(Encoding.UTF8.GetBytes(original));
        }
    }
}
