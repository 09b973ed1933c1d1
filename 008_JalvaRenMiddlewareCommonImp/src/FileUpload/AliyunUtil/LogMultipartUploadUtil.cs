/*
 * Log-file uploader: binds the three service URLs from Config and tags every part request with the
 * header type=1.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 日志文件的分片上传，分片请求标记类别1
    /// </summary>
    public class LogMultipartUploadUtil : MultipartUploadUtil
    {
        public static LogMultipartUploadUtil Create()
        {
            return new LogMultipartUploadUtil();
        }

        public override string InitiateMultipartUploadUrl { get; set; } = Config.ToInitiateMultipartUpload;

        public override string CompleteUploadPartUrl { get; set; } = Config.ToCompleteUploadPart;

        public override string UploadPartsUrl { get; set; } = Config.ToUploadParts;

        public override void InitUploadPartsHeadParms(UploadPartsReq req, Dictionary<string, string> headList)
        {
            // The base adds objectName and uploadId first; Add would throw if a further override
            // also added "type", though headList is new for each part.
            base.InitUploadPartsHeadParms(req, headList);
            headList.Add("type", "1");
        }
    }
}
