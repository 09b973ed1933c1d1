namespace JalvaRen.Middleware.Model.MerchantAssistant.ResDTO
{
    /// <summary>
    /// StatusNo codes of an access-token check that let the call go on.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// 成功: same code as ReturnEnum.Success.
        /// </summary>
        Success = -100,

        /// <summary>
        /// The other passing code of the token check, ReturnEnum.AuthSucess (-15); the access-token
        /// checks of the Local BIs let both -100 and -15 go on.
        /// </summary>
        StoreMemberIsOut = -15
    }
}
