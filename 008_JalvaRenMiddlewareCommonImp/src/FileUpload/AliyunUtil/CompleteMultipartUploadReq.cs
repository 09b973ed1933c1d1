/*
 * Body of the merge call, serialized to JSON by MultipartUploadUtil.CompleteUploadPart under these
 * property names; ClientType is filled by InitCompleteUploadPartParms, not the caller.
 */
using System.Collections.Generic;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 合并分片请求(CompleteUploadPart接口的请求体)
    /// </summary>
    public class CompleteMultipartUploadReq
    {
        public string ObjectName { get; set; }

        public string UploadId { get; set; }

        /// <summary>
        /// Must list every part's number and ETag as returned by UploadParts.
        /// </summary>
        public List<PartETag> PartETags { get; set; }

        public int CustId { get; set; }

        public string BranchNo { get; set; }

        public string FileMd5 { get; set; }

        public string FileName { get; set; }

        public long FileSize { get; set; }

        public string SerialNo { get; set; }

        /// <summary>
        /// 上传类别：1日志，4商家助手数据库文件
        /// </summary>
        public int ClientType { get; set; }
    }
}
