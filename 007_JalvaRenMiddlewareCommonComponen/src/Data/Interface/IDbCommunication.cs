using System.Data;

namespace JalvaRen.Middleware.Common.Component.Data.Interface
{
    /// <summary>
    /// 数据库连接
    /// </summary>
    public interface IDbCommunication
    {
        /// <summary>
        /// 连接字符串
        /// </summary>
        string ConnectString { get; set; }

        /// <summary>
        /// 连接状态
        /// </summary>
        ConnectionState State { get; }

        bool Open();

        bool Open(int timeout);

        bool Close();
    }
}
