/*
 * Checks a PDA access token by passing it and the inherited branch key to ApiAccessToken, then
 * returns that result unchanged. The token is logged in masked form before the call, and the
 * serialized result is logged after it.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.PDA.HttpRequest;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Business.PDA.Base
{
    /// <summary>
    /// PDA AccessToken Data Base Business Logic Layer
    /// </summary>
    public class AccessTokenBaseBLL : BaseBLL
    {
        /// <summary>
        /// 验证 access_token
        /// </summary>
        /// <param name="access_token"></param>
        /// <returns></returns>
        public ReturnModel<string> ValidateAccessToken(string access_token)
        {
            // A non-empty token is logged as "***" and an empty or null one as "", so the raw
            // token never reaches the log.
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:GetAccessTokenValidate:", "access_token: " + (string.IsNullOrEmpty(access_token) ? "" : "***"));
            // branchKey comes from the shop configuration read in BaseBLL.
            var ret = new ApiAccessToken().AccessTokenValidate(access_token, branchKey);

            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:AccessTokenBaseBLL:", "GetAccessTokenValidate result:" + Newtonsoft.Json.JsonConvert.SerializeObject(ret));
            return ret;
        }

        
    }
}
