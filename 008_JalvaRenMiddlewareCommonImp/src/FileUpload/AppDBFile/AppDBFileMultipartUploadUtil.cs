/*
 * Adapts the shared multipart uploader for database files: the three endpoint URLs come from
 * Config, each part request gets a "type" header of 4, and the completion request gets ClientType
 * 4.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile
{
    public class AppDBFileMultipartUploadUtil : MultipartUploadUtil
    {
        public static AppDBFileMultipartUploadUtil Create()
        {     
            return new AppDBFileMultipartUploadUtil();
        }

        public override string InitiateMultipartUploadUrl { get; set; } = Config.ToInitiateMultipartUpload;

        public override string CompleteUploadPartUrl { get; set; } = Config.ToCompleteUploadPart;

        public override string UploadPartsUrl { get; set; } = Config.ToUploadParts;

        public override void InitUploadPartsHeadParms(UploadPartsReq req, Dictionary<string, string> headList)
        {
            base.InitUploadPartsHeadParms(req,headList);   
            headList.Add("type", "4");
        }

        public override void InitCompleteUploadPartParms(CompleteMultipartUploadReq completeMultipartUploadRequest)
        {
            // Only ClientType is set here, because the base method is not called; anything the
            // base would add to the request is skipped.
            completeMultipartUploadRequest.ClientType=4;
        }
    }
}
