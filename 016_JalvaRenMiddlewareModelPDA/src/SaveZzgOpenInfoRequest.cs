namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// 保存增值果赠付请求对象
    /// </summary>
    public class SaveZzgOpenInfoRequest
    {
        /// <summary>
        /// CustId
        /// </summary>
        public int CustId { get; set; }

        /// <summary>
        /// 营业点编码
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 增值果开关
        /// </summary>
        public bool Val { get; set; }
    }
}
