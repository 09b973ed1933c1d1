namespace JalvaRen.Middleware.Model.PDA
{
    /// <summary>
    /// PDA服务的IP和端口
    /// </summary>
    public class PdaRestfulConfig
    {
        /// <summary>
        /// IP地址
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }
    }
}
