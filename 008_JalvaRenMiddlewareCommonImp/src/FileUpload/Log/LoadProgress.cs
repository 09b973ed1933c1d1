/*
 * Declares callbacks for each stage of an upload (zipping, request parameters, file hash, start,
 * progress, failure, success) and a per-part progress notice. It also declares a log upload type
 * numbered from 1.
 */
namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
    public interface UploadProgress
    {
        void ToZipFile();
        void GetRequestParms();
        void GetMD5HashFromFile();
        void BeginUpLoad();
        void UpLoadFile();
        void UpLoading(int cur, long total);
        void UpLoadFail(string Msg);
        void UpLoadSuccess(string Msg);
    }

    public interface UploadStatusProgress
    {
        void Notice(int CurPartCount, long TotalCount);
    }
    public enum LogUpoladType : int
    {
        Normal = 1, WXCSPT = 2
    }
}
