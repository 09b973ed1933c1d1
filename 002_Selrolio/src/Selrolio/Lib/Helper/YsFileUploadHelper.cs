/*
 * Uploads a local file to a storage service in three steps whose calls must go in order.
 * InitiateMultipartUpload obtains an upload id. UploadParts sends the file in PartSize chunks
 * under that id and collects one ETag per part. CompleteUploadPart posts the id, the part list and
 * the file metadata so the server merges the parts. An empty id or part list from an earlier step
 * makes each later step return at once without a request. Failures are logged through SysLogHelper
 * with the raw server reply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 文件分片上传到云存储（文件服务 FileUploadAliyun 接口）：初始化取得 uploadId，逐片上传取得 ETag，最后合并。
    /// 失败记日志：初始化失败返回 null，之后的分片上传与合并在 uploadId 为空时不再请求
    /// </summary>
    public static class YsFileUploadHelper
    {
        /// <summary>
        /// 分片大小 1MB
        /// </summary>
        public static int PartSize = 1024 * 1024;

        /// <summary>
        /// One uploaded part: its 1-based number and the value read from the server's reply. The
        /// merge request serializes the list as partETags.
        /// </summary>
        public class PartETag
        {
            public int PartNumber { get; set; }
            public string ETag { get; set; }
        }

        /// <summary>
        /// 初始化分片上传，返回 uploadId；失败时返回 null
        /// </summary>
        public static string InitiateMultipartUpload(SysLogChannel channel, string url, string objectName, string type)
        {
            // The object name travels in the JSON body and the type as a request header.
            var result = HttpHelper.PostHttp(channel, url, JsonHelper.ToJsonStr(new { objectName = objectName }), new Dictionary<string, string> { { "type", type } });
            // A failed HTTP call and a reply without a readable data field both leave uploadId
            // empty, and both are logged below.
            var uploadId = result.Item1 ? ReadData(result.Item2) : null;
            if (string.IsNullOrWhiteSpace(uploadId))
            {
                SysLogHelper.Error(channel, "初始化上传失败", result.Item2);
                return null;
            }
            return uploadId;
        }

        /// <summary>
        /// 逐片上传文件，partNoticeCallBack 收到 0-100 的进度；某片失败时返回空列表，不合并已传的部分
        /// </summary>
        public static List<PartETag> UploadParts(SysLogChannel channel, string url, string filePath, string objectName, string uploadId, string type, out long fileSize, Action<int> partNoticeCallBack)
        {
            var list = new List<PartETag>();
            fileSize = 0;
            // With no upload id the file is never opened and fileSize stays 0, so a failed
            // initiate also makes CompleteUploadPart refuse.
            if (string.IsNullOrWhiteSpace(uploadId))
            {
                return list;
            }
            // Backslashes become the platform separator, so a Windows-style path still opens on
            // other systems.
            filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);
            using (var fs = File.OpenRead(filePath))
            {
                fileSize = fs.Length;
                // Ceiling division. A 2,621,440-byte file gives (2621440 + 1048575) / 1048576 = 3
                // parts. An empty file gives 0 parts and an empty list.
                var partCount = (int)((fileSize + PartSize - 1) / PartSize);
                var buffer = new byte[PartSize];
                for (int i = 0; i < partCount; i++)
                {
                    // Only the bytes Read reports are copied, so the shorter last part carries
                    // none of the previous part's leftover buffer bytes.
                    var read = fs.Read(buffer, 0, PartSize);
                    var data = new byte[read];
                    Array.Copy(buffer, data, read);
                    var headers = new Dictionary<string, string>
                    {
                        { "objectName", Uri.EscapeDataString(objectName) },
                        { "uploadId", uploadId },
                        { "partNumber", (i + 1).ToString() },
                        { "type", type },
                    };
                    var result = HttpHelper.PostBytes(channel, url, data, headers);
                    if (!result.Item1)
                    {
                        SysLogHelper.Error(channel, "分片上传失败", result.Item2);
                        // A fresh empty list is returned instead of the parts sent so far, which
                        // makes the merge step refuse.
                        return new List<PartETag>();
                    }
                    list.Add(new PartETag { PartNumber = i + 1, ETag = ReadData(result.Item2) });
                    // Integer percentage after each part: with 3 parts the callback gets 33, 66
                    // and 100.
                    partNoticeCallBack?.Invoke((i + 1) * 100 / partCount);
                }
            }
            return list;
        }

        /// <summary>
        /// 合并分片，返回服务器的响应；失败时返回 null
        /// </summary>
        public static string CompleteUploadPart(SysLogChannel channel, string url, string objectName, string uploadId, List<PartETag> partList, string fileMd5, string fileName, long fileSize, string serialNo, int clientType)
        {
            // Nothing is posted when the initiate or part upload failed earlier.
            if (string.IsNullOrWhiteSpace(uploadId) || partList == null || partList.Count == 0)
            {
                return null;
            }
            var input = new
            {
                objectName = objectName,
                uploadId = uploadId,
                partETags = partList,
                CustId = channel?.custId,
                BranchNo = channel?.branchNo,
                FileMd5 = fileMd5,
                FileName = fileName,
                FileSize = fileSize,
                SerialNo = serialNo,
                ClientType = clientType,
            };
            var result = HttpHelper.PostHttp(channel, url, JsonHelper.ToJsonStr(input));
            if (!result.Item1)
            {
                SysLogHelper.Error(channel, "合并上传失败", result.Item2);
                return null;
            }
            // The raw response body is returned unparsed.
            return result.Item2;
        }

        /// <summary>
        /// Returns the "data" field, or "Data" if that is absent. Invalid JSON, a non-object reply
        /// or a value that cannot be cast to string all give null.
        /// </summary>
        private static string ReadData(string json)
        {
            try
            {
                var obj = JObject.Parse(json);
                return (string)(obj["data"] ?? obj["Data"]);
            }
            catch
            {
                return null;
            }
        }
    }
}
