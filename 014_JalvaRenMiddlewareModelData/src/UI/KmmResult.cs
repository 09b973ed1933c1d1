namespace JalvaRen.Middleware.Model.Data.UI
{
    /// <summary>
    /// 云端接口的统一返回：code "0000" 为成功，data 为数据
    /// </summary>
    public class KmmResult<T> : KmmResultBase
    {
        /// <summary>
        /// 数据
        /// </summary>
        public T data { get; set; }

        /// <summary>
        /// 成功：code 置为 "0000" 并带上数据
        /// </summary>
        public void Success(T data)
        {
            this.code = "0000";
            this.data = data;
        }

        /// <summary>
        /// 失败：置返回码
        /// </summary>
        public void Error(string code)
        {
            this.code = code;
        }
    }
}
