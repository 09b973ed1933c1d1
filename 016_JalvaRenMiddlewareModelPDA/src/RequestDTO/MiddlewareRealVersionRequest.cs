namespace JalvaRen.Middleware.Model.PDA.RequestDTO
{
    /// <summary>
    /// 获取中间件实时的最新版本
    /// </summary>
    public class MiddlewareRealVersionRequest
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public int    CustId      { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string BranchNo    { get; set; }
        /// <summary>
        /// 当前版本
        /// </summary>
        public string CurrVersion { get; set; }
    }
}
