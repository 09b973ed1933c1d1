namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 查询增值果开关请求对象
    /// </summary>
    public class QueryZzgOpenInfoRequest
    {
        /// <summary>
        /// cust id
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 营业点编码
        /// </summary>
        public string BranchNo { get; set; }
    }
}
