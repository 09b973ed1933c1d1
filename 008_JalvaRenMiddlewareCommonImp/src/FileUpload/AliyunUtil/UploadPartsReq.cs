/*
 * Carries the three inputs a multipart upload needs: the local file path, the target object name
 * and the upload id.
 */
namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 分片上传请求：本地文件、对象名和InitiateMultipartUpload返回的uploadId
    /// </summary>
    public class UploadPartsReq
    {
        public string FileToUpload { get; set; }

        public string ObjectName { get; set; }

        public string UploadId { get; set; }
    }
}
