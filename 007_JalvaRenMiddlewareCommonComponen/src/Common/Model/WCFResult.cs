/*
 * Builds a code/msg/data reply in place through chainable Success and Error calls and serializes
 * it with Json.NET. The lower-case property names become the JSON field names.
 */
using Newtonsoft.Json;

namespace JalvaRen.Middleware.Common.Component.Common.Model
{
    /// <summary>
    /// 云端WCF转发指令的应答：code为"0"表示成功，否则为KmWCFError的数值
    /// </summary>
    public class WCFResult<T>
    {
        public const string SuccessCode = "0";

        public string code { get; set; }

        public string msg { get; set; }

        public T data { get; set; }

        public WCFResult<T> Success(T data, string msg = "成功")
        {
            this.code = SuccessCode;
            this.msg = msg;
            this.data = data;
            return this;
        }

        /// <summary>
        /// 失败应答；msg为null时用错误码名称
        /// </summary>
        public WCFResult<T> Error(KmWCFError error, string msg = null)
        {
            // The enum's number becomes the code text, so DeserializeObject gives "1001". data is
            // left unchanged.
            this.code = ((int)error).ToString();
            this.msg = msg ?? error.ToString();
            return this;
        }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
