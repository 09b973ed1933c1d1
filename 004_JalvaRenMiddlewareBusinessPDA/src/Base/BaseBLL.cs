/*
 * Abstract base for the PDA business classes. It reads the shop's identifiers from the system
 * configuration and provides shared helpers: password validation, a branch-info lookup, exception
 * wrapping and a signature presence check. The helpers use those identifiers as the keys for their
 * remote calls.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.Synchronize;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using JalvaRen.Middleware.Common.WebApi;
using JalvaRen.Middleware.Data.MerchantAssistant;
using JalvaRen.Middleware.Business.PDA.Core;

namespace JalvaRen.Middleware.Business.PDA.Base
{
    /// <summary>
    /// PDA Data Base Business Logic Layer
    /// </summary>
    public abstract class BaseBLL : AbstractResult
    {
        /// <summary>
        /// Read per instance; it is null if any link in the configuration chain is null.
        /// </summary>
        protected string branchKey = SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ShopKey;
        /// <summary>
        /// Static, so it is evaluated once for the type and shared by all instances. A missing
        /// client code becomes "0" and then 0, while non-numeric text makes int.Parse throw during
        /// type initialization.
        /// </summary>
        public static int custId = int.Parse(SystemSetConfigHelper.Current?.SystemSetModel?.ShopInfo?.ClientInfoSet?.ClientCode ?? "0");
        /// <summary>
        /// Also static and computed once, so later configuration changes are not picked up.
        /// </summary>
        public static string branchId = SystemSetConfigHelper.Current.SystemSetModel?.ShopInfo?.ShopInfoSet?.ShopCode;

        /// <summary>
        /// pda 密码加密验证
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public Stream PwdAuthValidate(ApiAccessTokenRequest req)
        {
            var resp = new ReturnModel<string>() { Data = "" };
            var validate = new JalvaRen.Middleware.Data.PDA.HttpRequest.ApiAccessToken();

            resp = validate.PwdAuthValidate(req, branchKey);

            LogWriter.Current.WriteText(AllowLogType.Pda,
                "PDA:AccessTokenBaseBLL:", "ApiAccessToken,ValidateAccessToken result:" + Newtonsoft.Json.JsonConvert.SerializeObject(resp));

            // On success, null is returned, meaning the caller gets no error body. On failure, the
            // whole failed model is turned into the response stream through the inherited Result.
            if (resp.Success)
            {
                return null;
            }
            return Result(resp);
        }

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        public BranchInfoReponse GetBranchInfoFromYunShang()
        {
            BranchInfoReponse ret = null;
            var b = new BranchInfo(branchKey);
            // branchId and custId are sent as an anonymous object whose property names form the
            // request fields.
            var result = b.GetBossData2<object, BranchInfoReponse>(new { branchId = branchId, custId = custId });
            // Returns null when the call gives no result or a result with no Data, so callers must
            // check for null.
            if (result != null && result.Data != null)
            {
                ret = result.Data;
            }
            return ret;
        }



        /// <summary>
        /// 报异常
        /// </summary>
        /// <typeparam name="R"></typeparam>
        /// <param name="result"></param>
        /// <param name="ex"></param>
        /// <param name="className"></param>
        /// <param name="methodName"></param>
        public void ResultException<R>(ref ReturnModel<R> result, Exception ex, string className, string methodName)
        {
            // Forwards to the inherited overload with an empty string as its second argument.
            base.ResultException(ref result, "", ex, className, methodName);
        }


        internal static void CheckSig(string sig)
        {
            // Only null or empty is rejected; the signature's content is not verified here.
            if (string.IsNullOrEmpty(sig))
            {
                throw new ArgumentException("签名不能为空");
            }
        }
    }
}
