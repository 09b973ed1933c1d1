namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 隔离区-基础数据同步
    /// </summary>
    public class HQDataUploadQueryModel
    {
        /// <summary>
        /// 企业标识
        /// </summary>
        public int CustId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 条数:Top（n）  n:-1获取所有 >=0 指定条数
        /// </summary>
        public int Size { get; set; }
        /// <summary>
        /// 同步时间戳
        /// </summary>
        public string TimeStamp { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string TimeBegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string TimeEnd { get; set; }
    }
}
