/*
 * Declares callback delegate shapes and an HTTP or HTTPS choice for the OSS upload code.
 */
using JalvaRen.Middleware.Common.Imp.FileUpload.Log;
namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    public delegate void OssAction();
    public delegate void OssAction<in T>(T obj);
    public delegate TResult OssFunc<in T, out TResult>(T arg);

    public enum Protocol { Http, Https }
}
