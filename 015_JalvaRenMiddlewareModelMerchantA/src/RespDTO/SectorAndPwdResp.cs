/*
 * Holds a client password and a sector code, both as strings.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.RespDTO
{
    public class SectorAndPwdResp
    {
        public string ClientPass { get; set; }

        public string SectorCode { get; set; }
    }
}
