/*
 * Plain data pair of an integer StatusNo and a Guid string.
 */
namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public class UploadReturnInfo
    {
        public int StatusNo { get; set; }
        public string Guid { get; set; }
    }
}
