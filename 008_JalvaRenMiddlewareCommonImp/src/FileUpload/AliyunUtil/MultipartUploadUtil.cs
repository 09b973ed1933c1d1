/*
 * Uploads a file in three HTTP steps against one service: InitiateMultipartUpload returns an
 * uploadId, UploadParts sends the file slice by slice with that id in the headers and collects
 * each slice's ETag, and CompleteUploadPart posts the ETag list with file metadata to merge.
 * Subclasses supply the URLs and extra headers or merge fields. Every call goes through Post, and
 * each step throws when the reply reports failure, so callers run them in order and stop at the
 * first exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using JalvaRen.Middleware.Common.Imp.FileUpload.Log;
using JalvaRen.Middleware.REST.Util;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Common.Imp.FileUpload.AliyunUtil
{
    /// <summary>
    /// 文件分片上传到云存储(文件服务FileUploadAliyun接口)：InitiateMultipartUpload取得uploadId，
    /// UploadParts按PartSize切片逐片上传取得ETag，CompleteUploadPart合并。接口返回ReturnModel。
    /// </summary>
    public abstract class MultipartUploadUtil
    {
        public abstract string InitiateMultipartUploadUrl { get; set; }

        public abstract string CompleteUploadPartUrl { get; set; }

        public abstract string UploadPartsUrl { get; set; }

        /// <summary>
        /// 分片大小(字节)，默认1MB
        /// </summary>
        public virtual int PartSize { get; set; } = 1024 * 1024;

        /// <summary>
        /// 初始化分片上传，param为请求体(objectName、type)，返回uploadId；失败时抛出异常
        /// </summary>
        public string InitiateMultipartUpload(Dictionary<string, string> param)
        {
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(param));
            // No extra headers for this call; a null or blank Data counts as failure even when
            // Success is true.
            ReturnModel<string> ret = Post<string>(InitiateMultipartUploadUrl, body, "application/json", null);
            if (!ret.Success || string.IsNullOrWhiteSpace(ret.Data))
            {
                throw new Exception("初始化分片上传失败:" + ret.Message);
            }
            return ret.Data;
        }

        /// <summary>
        /// 把文件按PartSize切成分片逐片上传(编号从1开始)，返回各分片的ETag；空文件作为一个空分片上传。
        /// 请求为LogUploadPartsReq且有ProcessNotice时，每片上传后通知(当前片号, 总片数)。
        /// </summary>
        public List<PartETag> UploadParts(UploadPartsReq req)
        {
            List<PartETag> partETags = new List<PartETag>();
            UploadStatusProgress notice = (req as LogUploadPartsReq)?.ProcessNotice;
            using (FileStream fs = File.OpenRead(req.FileToUpload))
            {
                long fileSize = fs.Length;
                // Ceiling division: a 2,500,000-byte file with 1,048,576-byte parts gives
                // 3,548,575 / 1,048,576 = 3 parts, of 1,048,576, 1,048,576 and 402,848 bytes.
                int partCount = (int)((fileSize + PartSize - 1) / PartSize);
                if (partCount == 0)
                {
                    // A 0-byte file still gets one part, sent with an empty body, so the returned
                    // list is never empty.
                    partCount = 1;
                }
                byte[] buffer = new byte[PartSize];
                for (int partNumber = 1; partNumber <= partCount; partNumber++)
                {
                    int read = 0;
                    int n;
                    // FileStream.Read may return fewer bytes than asked, so the loop keeps reading
                    // until the part is full or the file ends.
                    while (read < PartSize && (n = fs.Read(buffer, read, PartSize - read)) > 0)
                    {
                        read += n;
                    }
                    // Copied to an exact-size array because the last part is usually shorter than
                    // the buffer, which is reused across parts.
                    byte[] data = new byte[read];
                    Array.Copy(buffer, data, read);

                    Dictionary<string, string> headList = new Dictionary<string, string>();
                    InitUploadPartsHeadParms(req, headList);
                    // Indexer rather than Add, set after the hook, so it wins over any partNumber
                    // a subclass put in.
                    headList["partNumber"] = partNumber.ToString();

                    ReturnModel<string> ret = Post<string>(UploadPartsUrl, data, "application/octet-stream", headList);
                    if (!ret.Success || string.IsNullOrWhiteSpace(ret.Data))
                    {
                        throw new Exception("分片上传失败:" + partNumber + "," + ret.Message);
                    }
                    partETags.Add(new PartETag { PartNumber = partNumber, ETag = ret.Data });

                    if (notice != null)
                    {
                        // For the 3-part example this reports (1,3), (2,3) and (3,3), each after a
                        // successful part.
                        notice.Notice(partNumber, partCount);
                    }
                }
            }
            return partETags;
        }

        /// <summary>
        /// 每个分片请求的头：对象名(已转义)和uploadId；分片号由UploadParts加上
        /// </summary>
        public virtual void InitUploadPartsHeadParms(UploadPartsReq req, Dictionary<string, string> headList)
        {
            // Escaped so object names with non-ASCII characters can travel as a header value.
            headList.Add("objectName", Uri.EscapeDataString(req.ObjectName));
            headList.Add("uploadId", req.UploadId);
        }

        /// <summary>
        /// 合并请求的附加参数：默认上传类别1(日志)
        /// </summary>
        public virtual void InitCompleteUploadPartParms(CompleteMultipartUploadReq completeMultipartUploadRequest)
        {
            completeMultipartUploadRequest.ClientType = 1;
        }

        /// <summary>
        /// 合并分片完成上传；服务器返回失败时抛出异常
        /// </summary>
        public ReturnModel<string> CompleteUploadPart(string objectName, string uploadId, List<PartETag> partETags, int custId, string branchNo, string fileMd5, string fileName, long fileSize, string serialNo)
        {
            CompleteMultipartUploadReq req = new CompleteMultipartUploadReq
            {
                ObjectName = objectName,
                UploadId = uploadId,
                PartETags = partETags,
                CustId = custId,
                BranchNo = branchNo,
                FileMd5 = fileMd5,
                FileName = fileName,
                FileSize = fileSize,
                SerialNo = serialNo
            };
            InitCompleteUploadPartParms(req);
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(req));
            ReturnModel<string> ret = Post<string>(CompleteUploadPartUrl, body, "application/json", null);
            // Unlike the other two steps, an empty Data is not treated as failure here.
            if (!ret.Success)
            {
                throw new Exception("合并分片失败:" + ret.Message);
            }
            return ret;
        }

        /// <summary>
        /// POST请求体与请求头，按ReturnModel解析返回
        /// </summary>
        protected ReturnModel<T> Post<T>(string url, byte[] body, string contentType, Dictionary<string, string> headList)
        {
            HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            if (headList != null)
            {
                foreach (KeyValuePair<string, string> head in headList)
                {
                    request.Headers[head.Key] = head.Value;
                }
            }
            // ContentLength must be set before GetRequestStream; it is the exact body size, 0 for
            // an empty part.
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            // GetResponse throws WebException for an error HTTP status, so server errors surface
            // as exceptions before any ReturnModel is parsed.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                string text = reader.ReadToEnd();
                ReturnModel<T> ret = JsonConvert.DeserializeObject<ReturnModel<T>>(text);
                // An empty or literal null reply deserializes to null.
                if (ret == null)
                {
                    throw new Exception("文件服务无返回:" + url);
                }
                return ret;
            }
        }
    }
}
