namespace JalvaRen.Middleware.Model.PDA.ReponseDTO
{
    /// <summary>
    /// 传递 1 则为下载图片，2 则跳出PDA的APP
    /// </summary>
    public class DownStampsResponse
    {
        /// <summary>
        /// 抬头版本号
        /// </summary>
        public string stamp { get; set; }
        /// <summary>
        /// 表内的数据唯一辨识
        /// </summary>
        public string row_version { get; set; }
    }
}
