/*
 * Keeps one TcpCli for the whole process. Init replaces any existing client under a lock and
 * starts connecting, SendText sends through whichever client is current, and CloseConnect closes
 * it. SendText returns false until Init has run.
 */
using JalvaRen.Middleware.Common.Component.TcpFramework;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 进程内唯一的TCP推送客户端
    /// </summary>
    public class TcpClientHelper
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 当前客户端(Init之前为null)
        /// </summary>
        public static TcpCli TcpCliet { get; private set; }

        /// <summary>
        /// 关闭旧连接，建立到ip:port的新客户端并开始连接；调用方随后订阅TcpCliet的事件
        /// </summary>
        public static void Init(string ip, int port, int reConnectTime, int reConnectTimes)
        {
            lock (_lock)
            {
                // The previous client is closed before it is replaced, so two connections are not
                // left open.
                if (TcpCliet != null)
                {
                    TcpCliet.Close();
                }
                TcpCliet = new TcpCli(ip, port, reConnectTime, reConnectTimes);
                TcpCliet.Connect();
            }
        }

        /// <summary>
        /// 发送文本，未连接或发送失败时返回false
        /// </summary>
        public static bool SendText(string text)
        {
            // The property is read once, so a concurrent Init cannot swap the client between the
            // null check and Send.
            TcpCli cli = TcpCliet;
            return cli != null && cli.Send(text);
        }

        public static void CloseConnect()
        {
            lock (_lock)
            {
                if (TcpCliet != null)
                {
                    TcpCliet.Close();
                }
            }
        }
    }
}
