/*
 * Sends GET and POST requests through HttpWebRequest and reports the outcome as a tuple instead of
 * throwing. Each request method feeds into Request, which applies the timeout, optional headers
 * and the JSON body. Request turns any exception into false plus the exception message.
 * PostHttp<T> adds JSON serialization on both sides. HttpDownload takes a separate path that
 * streams to a temporary file and moves it into place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// HTTP请求。结果的Item1为是否得到2xx应答，Item2为应答文本(失败时为错误信息)。
    /// 超时取appSettings "HttpTimeOut"(毫秒，默认30000)。
    /// </summary>
    public class HttpHelper
    {
        private static int TimeOut
        {
            // Read on every request; 30000 is passed as the fallback value.
            get { return TryTypeConverter.StringToInt(System.Configuration.ConfigurationManager.AppSettings["HttpTimeOut"], 30000); }
        }

        /// <summary>
        /// 以JSON正文POST；headers为附加的请求头(可为null)
        /// </summary>
        public static Tuple<bool, string> PostHttp(string url, string body, string encoding = "UTF-8", Dictionary<string, string> headers = null)
        {
            return Request(url, "POST", body, encoding, headers);
        }

        /// <summary>
        /// 把body序列化为JSON后POST，应答反序列化为T；失败时Item2为default(T)
        /// </summary>
        public static Tuple<bool, T> PostHttp<T>(string url, object body, string encoding = "UTF-8")
        {
            Tuple<bool, string> res = Request(url, "POST", JsonConvert.SerializeObject(body), encoding);
            if (!res.Item1)
            {
                return Tuple.Create(false, default(T));
            }
            try
            {
                // Item1 is true only when both the request and the deserialization succeed.
                return Tuple.Create(true, JsonConvert.DeserializeObject<T>(res.Item2));
            }
            catch (JsonException)
            {
                // A response that is not valid JSON for T gives false with default(T), the same as
                // a failed request.
                return Tuple.Create(false, default(T));
            }
        }

        public static Tuple<bool, string> GetHttp(string url, string encoding = "UTF-8")
        {
            return Request(url, "GET", null, encoding);
        }

        /// <summary>
        /// 下载到文件(所在目录不存在时创建)；失败时返回false且不留下文件
        /// </summary>
        public static bool HttpDownload(string url, string file)
        {
            // Writing to file + ".tmp" first means an existing target is deleted only after the
            // whole download has arrived.
            string temp = file + ".tmp";
            try
            {
                string dir = Path.GetDirectoryName(file);
                if (!string.IsNullOrEmpty(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = TimeOut;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (FileStream fs = new FileStream(temp, FileMode.Create))
                {
                    stream.CopyTo(fs);
                }
                // File.Move throws when the target exists, so the old file is removed first.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                File.Move(temp, file);
                return true;
            }
            catch
            {
                // On any failure the partial temp file is removed; the target is left as it was
                // unless the failure came after it was deleted.
                if (File.Exists(temp))
                {
                    File.Delete(temp);
                }
                return false;
            }
        }

        private static Tuple<bool, string> Request(string url, string method, string body, string encoding, Dictionary<string, string> headers = null)
        {
            try
            {
                // An unknown encoding name throws here and is reported as false with the exception
                // message.
                Encoding enc = Encoding.GetEncoding(string.IsNullOrWhiteSpace(encoding) ? "UTF-8" : encoding);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = TimeOut;
                foreach (var h in headers ?? new Dictionary<string, string>())
                {
                    // Headers that HttpWebRequest sets through its own properties, such as
                    // Content-Type, throw when set through Headers, so the request returns false.
                    request.Headers[h.Key] = h.Value;
                }
                if (body != null)
                {
                    byte[] data = enc.GetBytes(body);
                    // The charset follows the chosen encoding, for example
                    // "application/json;charset=utf-8".
                    request.ContentType = "application/json;charset=" + enc.WebName;
                    // The length is counted in encoded bytes, not characters: two Chinese
                    // characters are 6 bytes in UTF-8.
                    request.ContentLength = data.Length;
                    using (Stream rs = request.GetRequestStream())
                    {
                        rs.Write(data, 0, data.Length);
                    }
                }
                // GetResponse throws WebException for 4xx and 5xx statuses, so those come back as
                // false with the exception message, not the response body.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), enc))
                {
                    return Tuple.Create(true, reader.ReadToEnd());
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
    }
}
