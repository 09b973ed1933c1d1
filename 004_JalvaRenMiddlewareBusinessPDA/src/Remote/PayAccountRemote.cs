/*
 * Fetches payment-account data for a branch through request objects built with the inherited
 * branchKey. Each request object's GetBossData takes the incoming PayAccountRequest and returns
 * the response body as a string. The two Stream methods hand that string back as UTF-8 bytes.
 * GetPayAccountSelfBuy2 and PayAccountAndLogoSelfBuy instead deserialize it as a ReturnModel and
 * return only its Data. On failure, the Stream methods build an error envelope through
 * ResultException and Result, while the typed methods log the exception and rethrow it.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.ZiZhuGou;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    public class PayAccountRemote : BaseBLL
    {
        /// <summary>
        /// The string from GetBossData is returned without passing through Result, so the client
        /// receives that text exactly as it came back.
        /// </summary>
        public Stream GetPayAccount(PayAccountRequest req)
        {
            var model = new ReturnModel<string>() {Data = ""};
            try
            {
                var httpRequest = new PayAccount(branchKey);

                var str = httpRequest.GetBossData<PayAccountRequest>(req);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote GetPayAccount,    result:", "GetPayAccount,result:" +
                                                                        JsonConvert.SerializeObject(model) + "");
                // The text is encoded as UTF-8 here, so a client must decode the stream as UTF-8
                // to read any non-ASCII text correctly.
                byte[] bytes = Encoding.UTF8.GetBytes(str);
                return new MemoryStream(bytes);
            }
            catch (Exception ex)
            {
                // model still holds the empty-string Data set above. It goes to ResultException by
                // ref, with the class and method names, so it can be changed before Result turns
                // it into the returned stream.
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }

        /// <summary>
        /// 获取支付账户--自主购
        /// 老接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream GetPayAccountSelfBuy(PayAccountRequest req)
        {
            var model = new ReturnModel<string>() {Data = ""};
            try
            {
                // Same flow as GetPayAccount, but through the PayAccountSelfBuy request object.
                var httpRequest = new PayAccountSelfBuy(branchKey);

                var str = httpRequest.GetBossData<PayAccountRequest>(req);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote GetPayAccountSelfBuy,    result:", "GetPayAccountSelfBuy,result:" +
                                                                           JsonConvert.SerializeObject(model) + "");
                byte[] bytes = Encoding.UTF8.GetBytes(str);
                return new MemoryStream(bytes);
            }
            catch (Exception ex)
            {
                ResultException(ref model, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(model);
            }
        }

        /// <summary>
        /// 获取支付账户--自主购
        /// 老接口
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public PayAccountSetPostData GetPayAccountSelfBuy2(PayAccountRequest req)
        {
            PayAccountSetPostData model = new PayAccountSetPostData();
            try
            {
                var httpRequest = new PayAccountSelfBuy(branchKey);
                var str = httpRequest.GetBossData<PayAccountRequest>(req);
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote GetPayAccountSelfBuy2,    result:", "GetPayAccountSelfBuy2,result:" +
                                                                           JsonConvert.SerializeObject(model) + "");
                // If str is the JSON literal null, DeserializeObject returns null and reading
                // .Data throws, which lands in the catch below. PayAccountAndLogoSelfBuy guards
                // this case with ?. instead.
                model = JsonConvert.DeserializeObject<ReturnModel<PayAccountSetPostData>>(str).Data;
                return model;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote GetPayAccountSelfBuy2,    result:",
                    "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + " ");
                // The exception goes back to the caller after logging, so callers of this method
                // must handle failures themselves.
                throw ex;
            }
        }

        /// <summary>
        /// 获取支付账户--自主购
        /// 包裹了商家logo
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public PayAccountSetPostDataAndLogo PayAccountAndLogoSelfBuy(PayAccountRequest req)
        {
            PayAccountSetPostDataAndLogo model = new PayAccountSetPostDataAndLogo();
            try
            {
                var httpRequest = new PayAccountAndLogoSelfBuy(branchKey);

                var str = httpRequest.GetBossData<PayAccountRequest>(req);                             
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote PayAccountAndLogoSelfBuy,    result:", "PayAccountAndLogoSelfBuy,result:" +
                                                                            JsonConvert.SerializeObject(model) + "");

                // The null-conditional returns null instead of throwing when deserialization
                // yields null. GetSelfBuyBasicNecessaryInfo tolerates that through its own ?.
                // reads of MchId and CustLogo.
                model = JsonConvert.DeserializeObject<ReturnModel<PayAccountSetPostDataAndLogo>>(str)?.Data;
                return model;
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:PayAccountRemote PayAccountAndLogoSelfBuy,    result:",
                    "Message:" + ex.Message + ",StackTrace:" + ex.StackTrace + " ");
                // The rethrown exception reaches GetSelfBuyBasicNecessaryInfo's catch, which turns
                // it into that method's error envelope.
                throw ex;
            }
        }
    }
}
