/*
 * Each request that derives from this class inherits the access token, the signature and the
 * MELROVAN branch and customer numbers.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class BaseReq
    {
        public string AccessToken { get; set; }
        public string Sig { get; set; }

        public string MELROVANBranchNo { get; set; }
        public string MELROVANCustId { get; set; }
    }
}
