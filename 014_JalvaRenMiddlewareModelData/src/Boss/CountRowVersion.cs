namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// 检测更新
    /// </summary>
    public class CountRowVersion
    {
        /// <summary>
        /// 连接数
        /// </summary>
        public int Num { get; set; }
    }
}
