/*
 * Version-check reply: whether an upgrade is needed, its type as an int, the new version code and
 * a download URL.
 */
namespace Selrolio.Model.Api.Response
{
    public class CheckVesionRes
    {
        public bool IsNeedUpgrade { get; set; }
        public int UpgradeType { get; set; }
        public string VersionCode { get; set; }
        public string DownLoadUrl { get; set; }
    }
}
