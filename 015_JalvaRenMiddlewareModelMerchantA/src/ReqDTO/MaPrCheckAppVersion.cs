/*
 * Sends the client's app version as a string so it can be compared with the server's version.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class MaPrCheckAppVersion : BaseReq
    {
        public string appVersion { get; set; }
    }
}
