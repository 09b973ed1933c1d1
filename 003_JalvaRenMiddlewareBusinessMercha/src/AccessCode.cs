using JalvaRen.Middleware.REST.Util.Enum;

namespace JalvaRen.Middleware.Business.MerchantAssistant
{
    /// <summary>
    /// The two StatusNo codes of the access-token check with which CommonLoaclBLL lets a call go
    /// on; they are the passing codes of StatusNo (AccessTokenEx, GotoRemote).
    /// </summary>
    public enum AccessCode
    {
        NO_AUTHOR = (int)ReturnEnum.Success,

        TOKEN_ILLEGAL = (int)ReturnEnum.AuthSucess
    }
}
