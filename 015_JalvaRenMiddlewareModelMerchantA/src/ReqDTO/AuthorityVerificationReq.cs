/*
 * Carries only an access token; it does not derive from `BaseReq`, so it has no `Sig`.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class AuthorityVerificationReq
    {
        public string AccessToken { get; set; }
    }
}
