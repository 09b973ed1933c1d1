/*
 * Holds one process-wide key in a static volatile field, so every thread reads the most recently
 * written value.
 */
namespace Dravobex.WCF
{
    /// <summary>
    /// 双工回调中心：保存本客户端登入双工服务时使用的标识（门店Key）
    /// </summary>
    public static class CallbackCenter
    {
        private static volatile string _key;

        /// <summary>
        /// 当前客户端的标识，登入(LogonIn)与心跳(Heart)时传给服务端
        /// </summary>
        public static string Key
        {
            get { return _key; }
            set { _key = value; }
        }
    }
}
