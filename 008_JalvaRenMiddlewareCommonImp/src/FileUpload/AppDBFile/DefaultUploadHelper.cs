/*
 * Database upload helper for every product code other than 15: it keys the object by customer and
 * branch, starts a type 4 upload, and completes it.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AppDBFile
{
    public class DefaultUploadHelper:AbsUploadHelper
   {
        protected override void InitUpLoad()
        {
            // For example, CustId 1001 and BranchNo "01" give
            // AppDBFile/1001/01/merchantassistant.db.zip, so repeat uploads for a branch use the
            // same key.
            AliyunKey = "AppDBFile/" + CustId + "/" + BranchNo + "/merchantassistant.db.zip";
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("objectName", AliyunKey);
            param.Add("type", "4");
            UploadId = AppDBFileMultipartUploadUtil.Create().InitiateMultipartUpload(param);
        }

        protected override void CompleteUpload()
        {
            // The serial number is empty; MELROVANUploadHelper differs only by sending SerialNo here.
            AppDBFileMultipartUploadUtil.Create().CompleteUploadPart(AliyunKey, UploadId, PartETagList, CustId, BranchNo, FileMd5, FileName, FileSize,"");
        }

    }
}
