/*
 * Pairs a part number with the ETag the service returned for it.
 */
namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 已上传分片的编号(从1开始)与服务器返回的ETag，合并时按此列表组装文件
    /// </summary>
    public class PartETag
    {
        public int PartNumber { get; set; }

        public string ETag { get; set; }
    }
}
