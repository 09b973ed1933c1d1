/*
 * Generic reply envelope that HttpRequestZT.Post fills from the JSON body, or builds itself with
 * code -1 on failure. Success is true only when code is 0.
 */
namespace JalvaRen.Middleware.Data.PDA.HttpRequest.CyraViaRequest
{
    /// <summary>
    /// 中台(CyraVia)接口的应答包：code为0(EnumInterfaceReturnCode.Success)表示成功，msg为说明，data为数据
    /// </summary>
    public class CyraViaResponseResult<T>
    {
        public int code { get; set; }

        public string msg { get; set; }

        public T data { get; set; }

        /// <summary>
        /// code为0时成功
        /// </summary>
        public bool Success
        {
            get { return code == 0; }
        }
    }
}
