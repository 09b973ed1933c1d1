/*
 * Checks a PDA access token, and a PDA login password, against the cloud service. Each check is
 * one call through a private BaseHttpRequest subclass that carries the action name.
 */
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA.HttpRequest
{
    /// <summary>
    /// PDA访问令牌与密码的云端校验(门店由branchKey指定)
    /// </summary>
    public class ApiAccessToken
    {
        /// <summary>
        /// 校验access_token；Success为false时Message为原因
        /// </summary>
        public ReturnModel<string> AccessTokenValidate(string access_token, string branchKey)
        {
            // An anonymous object is sent, so the JSON body holds only the access_token field.
            return new Call("AccessTokenValidate", branchKey).GetBossData2<object, string>(new { access_token = access_token });
        }

        /// <summary>
        /// PDA登录密码加密校验
        /// </summary>
        public ReturnModel<string> PwdAuthValidate(ApiAccessTokenRequest req, string branchKey)
        {
            return new Call("PwdAuthValidate", branchKey).GetBossData2<ApiAccessTokenRequest, string>(req);
        }

        /// <summary>
        /// The action name is supplied per call, so one nested class serves both checks.
        /// </summary>
        private class Call : BaseHttpRequest
        {
            private readonly string _action;

            public Call(string action, string branchKey) : base(branchKey)
            {
                _action = action;
            }

            protected override string Action
            {
                get { return _action; }
            }
        }
    }
}
