using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// StatusNo codes of the access-token check (AccessTokenBaseBLL.ValidateAccessToken): a call
    /// goes on only when the check answers AccessTokenEx or GotoRemote.
    /// </summary>
    public enum StatusNo
    {
        /// <summary>
        /// No token was sent: ReturnEnum.AccessTokenIsNull.
        /// </summary>
        NoToken = (int)ReturnEnum.AccessTokenIsNull,

        /// <summary>
        /// Token accepted: ReturnEnum.Success.
        /// </summary>
        AccessTokenEx = (int)ReturnEnum.Success,

        /// <summary>
        /// The other passing code of the token check: ReturnEnum.AuthSucess.
        /// </summary>
        GotoRemote = (int)ReturnEnum.AuthSucess
    }
}
