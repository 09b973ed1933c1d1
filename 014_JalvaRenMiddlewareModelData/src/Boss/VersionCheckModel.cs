/*
 * Holds IsCheckVersion as an int rather than a bool, defaulting to 0.
 */
namespace JalvaRen.Middleware.Model.Data.Boss
{
    public class VersionCheckModel
    {
        public int IsCheckVersion { get; set; }
    }
}
