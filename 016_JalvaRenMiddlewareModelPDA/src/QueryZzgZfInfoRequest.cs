namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 查询增值果赠付设置请求对象
    /// </summary>
    public class QueryZzgZfInfoRequest
    {
        /// <summary>
        /// CustId
        /// </summary>
        public int Custid { get; set; }
    }
}
