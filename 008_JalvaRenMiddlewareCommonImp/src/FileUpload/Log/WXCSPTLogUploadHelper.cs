/*
 * Log upload helper for LogUpoladType.WXCSPT that keys and completes uploads by SerialNo instead
 * of by customer and branch.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
   public class WXCSPTLogUploadHelper:AbsLogUploadHelper
    {
        protected override void InitUpLoad()
        {
            // The key is YSZhuShouLog/, then SerialNo, a slash, LogTime as yyyy-MM-dd and .zip; a
            // null SerialNo becomes an empty segment, which yields a double slash.
            AliyunKey = "YSZhuShouLog/" +SerialNo + "/" + LogTime.ToString("yyyy-MM-dd") + ".zip";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("objectName", AliyunKey);
            UploadId = LogMultipartUploadUtil.Create().InitiateMultipartUpload(param);
        }

        protected override void CompleteUpload()
        {
            LogMultipartUploadUtil.Create().CompleteUploadPart(AliyunKey, UploadId, PartETagList, CustId, BranchNo, FileMd5, FileName, FileSize,SerialNo);
        }
    }
}
