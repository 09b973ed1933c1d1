namespace JalvaRen.Middleware.Business.WCFClient.WcfResolver.Channel
{
    /// <summary>
    /// Timing settings for clearing upload queues.
    /// </summary>
    public class Config
    {
        //定时时间更改为10分钟
        // 多少秒 删除空闲信息Session 间歇时间
        public static int ClearIdleSessionInterval = 600;
        // 多少小时 会话超时
        public static int IdleSessionTimeOut = 4;

    }
}
