using JalvaRen.Middleware.Common.WebApi.BaseApi;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 文件服务(云存储分片上传)的接口地址，主机取自appSettings的LogUploadApiHost(RequestUrl._LogUploadApiHost)
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 初始化分片上传，返回uploadId
        /// </summary>
        public static string ToInitiateMultipartUpload = RequestUrl._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/InitiateMultipartUpload";

        /// <summary>
        /// 上传一个分片，返回该分片的ETag
        /// </summary>
        public static string ToUploadParts = RequestUrl._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/UploadParts";

        /// <summary>
        /// 合并全部分片，完成上传
        /// </summary>
        public static string ToCompleteUploadPart = RequestUrl._LogUploadApiHost + "/api/FileTrans/FileUploadAliyun/CompleteUploadPart";
    }
}
