namespace JalvaRen.Middleware.Business.WCFClient
{
    /// <summary>
    /// 电脑台双工线路状态
    /// </summary>
    public static class WcfDuplexStatus
    {
        /// <summary>
        /// 电脑台第一条线路状态
        /// </summary>
        public static bool statusDwt1 { get; set; }

        /// <summary>
        /// 电脑台第二条线路状态
        /// </summary>
        public static bool statusDwt2 { get; set; }

        /// <summary>
        /// 老板台第一条线路状态
        /// </summary>
        public static bool statusBoss1 { get; set; }

        /// <summary>
        /// 老板台第二条线路状态
        /// </summary>
        public static bool statusBoss2 { get; set; }

    }
}
