/*
 * Describes the calling device: IMEI, phone model, screen size and app and system versions.
 * `SqlServerTimeReq` adds nothing, so that call sends only the inherited `BaseReq` fields.
 */
namespace JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO
{
    public class GetMachineCodeReq : BaseReq
    {
        public string Imei { get; set; }

        public string PhoneModel { get; set; }

        public string ScreenSize { get; set; }

        public string AppVersion { get; set; }

        public string SystemVersion { get; set; }
    }


    /// <summary>
    /// api/MA/Pr/sqlServerTime
    /// </summary>
    public class SqlServerTimeReq : BaseReq
    {

    }
}
