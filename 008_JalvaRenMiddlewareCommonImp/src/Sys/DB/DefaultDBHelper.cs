/*
 * Supplies a connection string that falls back to the system-wide one until a specific string is
 * set.
 */
namespace JalvaRen.Middleware.Common.Imp.Sys.DB
{
    /// <summary>
    /// 默认数据库连接类：没有指定连接串时使用系统设置的数据库连接(SystemCacheHelper.ConnectionString)
    /// </summary>
    public class DefaultDBHelper : AbsHelper
    {
        private string _connStr;

        /// <summary>
        /// 当前数据库连接字符串；未赋值时取系统设置的连接串
        /// </summary>
        public override string ConnStr
        {
            get
            {
                // Null and empty both fall back, and the fallback is read on every get, so
                // assigning "" restores the system string.
                if (string.IsNullOrEmpty(_connStr))
                {
                    return SystemCacheHelper.Current.ConnectionString;
                }
                return _connStr;
            }
            set
            {
                _connStr = value;
            }
        }
    }
}
