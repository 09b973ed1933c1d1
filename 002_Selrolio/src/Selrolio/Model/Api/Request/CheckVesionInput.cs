/*
 * Request body for a version check: merchant number, store number and a version code.
 */
namespace Selrolio.Model.Api.Request
{
    public class CheckVesionInput
    {
        public int CustId { get; set; }
        public string BrachNo { get; set; }
        public string VersionCode { get; set; }
    }
}
