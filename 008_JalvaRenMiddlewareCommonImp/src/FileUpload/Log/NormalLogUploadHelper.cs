/*
 * Log upload helper for LogUpoladType.Normal; it keys by customer and branch and completes with an
 * empty serial number.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.Log
{
 public  class NormalLogUploadHelper:AbsLogUploadHelper
    {
        protected override void InitUpLoad()
        {
            // For CustId 1001 and BranchNo "01" the key is YSZhuShouLog/1001/01/, then LogTime as
            // yyyy-MM-dd, then .zip, giving one object per branch per day.
            AliyunKey = "YSZhuShouLog/" + CustId +"/"+ BranchNo + "/" + LogTime.ToString("yyyy-MM-dd")+".zip";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("objectName", AliyunKey);
            UploadId = LogMultipartUploadUtil.Create().InitiateMultipartUpload(param);
        }

        protected override void CompleteUpload()
        {
            LogMultipartUploadUtil.Create().CompleteUploadPart(AliyunKey, UploadId, PartETagList,CustId,BranchNo, FileMd5, FileName,FileSize,"");
        }

       
    }
}
