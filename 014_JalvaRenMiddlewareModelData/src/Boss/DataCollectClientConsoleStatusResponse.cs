namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 数据采集服务状态
    /// </summary>
    public class DataCollectClientConsoleStatusResponse
    {
        /// <summary>
        /// 企业Id
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 数据采集服务运行状态（0 停止运行 1 正常运行）
        /// </summary>
        public int IsStartDataCollectClientConsole { get; set; }
    }
}
