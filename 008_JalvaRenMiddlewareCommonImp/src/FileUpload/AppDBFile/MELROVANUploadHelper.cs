/*
 * Database upload helper for product code 15. It uses the same key and init request as
 * DefaultUploadHelper but passes SerialNo on completion, so SerialNo must be set before
 * BeginUpLoad.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile
{
    public class MELROVANUploadHelper : AbsUploadHelper
    {
        protected override void InitUpLoad()
        {
            AliyunKey = "AppDBFile/" + CustId + "/" + BranchNo + "/merchantassistant.db.zip";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("objectName", AliyunKey);
            param.Add("type", "4");
            UploadId = AppDBFileMultipartUploadUtil.Create().InitiateMultipartUpload(param);
        }

        protected override void CompleteUpload()
        {
            // SerialNo is the last argument, and a null or empty value is passed to
            // CompleteUploadPart unchanged.
            AppDBFileMultipartUploadUtil.Create().CompleteUploadPart(AliyunKey, UploadId, PartETagList, CustId, BranchNo, FileMd5, FileName, FileSize,SerialNo);
        }
    }
}
