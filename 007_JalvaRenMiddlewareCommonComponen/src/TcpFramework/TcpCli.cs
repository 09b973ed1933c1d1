/*
 * Line-oriented UTF-8 TCP client driven by one background thread. Connect starts Run, which loops:
 * connect, publish the client and stream under _sendLock, raise ConnectedServer, then read lines
 * and raise ReceivedDatagram until the stream ends or fails; it then closes the socket, raises
 * DisConnectedServer and sleeps before retrying. Send writes from any thread under the same lock,
 * and Close sets _closed and shuts the socket so the loop exits.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace JalvaRen.Middleware.Common.Component.TcpFramework
{
    /// <summary>
    /// 一次连接上收到的一条报文(按行，UTF-8，不含行尾的\r\n)
    /// </summary>
    public class Session
    {
        public string Datagram { get; set; }
    }

    public class NetEventArgs : EventArgs
    {
        public NetEventArgs(Session client)
        {
            Client = client;
        }

        public Session Client { get; private set; }
    }

    /// <summary>
    /// 按行收发文本的TCP客户端。连接断开后按ReConnectTime(毫秒)间隔重连，最多ReConnectTimes次。
    /// </summary>
    public class TcpCli
    {
        /// <summary>
        /// Guards _client, _stream and _connectedServer together, so Send never writes to a stream
        /// CloseSocket is disposing and a new subscriber can't miss a connect.
        /// </summary>
        private readonly object _sendLock = new object();
        private TcpClient _client;
        private NetworkStream _stream;
        private Thread _receiveThread;
        /// <summary>
        /// Volatile because Close writes it on a caller's thread while Run polls it on the receive
        /// thread.
        /// </summary>
        private volatile bool _closed;

        public TcpCli(string ip, int port, int reConnectTime, int reConnectTimes)
        {
            Ip = ip;
            Port = port;
            ReConnectTime = reConnectTime;
            ReConnectTimes = reConnectTimes;
        }

        public string Ip { get; private set; }
        public int Port { get; private set; }
        public int ReConnectTime { get; private set; }
        public int ReConnectTimes { get; private set; }

        private EventHandler<NetEventArgs> _connectedServer;

        /// <summary>
        /// 连上服务器后触发(在接收线程上)；订阅时若已连上，立即对本次连接调用一次
        /// </summary>
        public event EventHandler<NetEventArgs> ConnectedServer
        {
            add
            {
                bool connected;
                lock (_sendLock)
                {
                    _connectedServer += value;
                    connected = _stream != null;
                }
                // Raised outside the lock so the handler can't hold up Send or CloseSocket; the
                // Session carries no Datagram.
                if (connected)
                {
                    Raise(value, new Session());
                }
            }
            remove
            {
                lock (_sendLock)
                {
                    _connectedServer -= value;
                }
            }
        }

        /// <summary>
        /// 收到一行报文后触发(在接收线程上)
        /// </summary>
        public event EventHandler<NetEventArgs> ReceivedDatagram;

        /// <summary>
        /// 连接断开后触发
        /// </summary>
        public event EventHandler<NetEventArgs> DisConnectedServer;

        public bool IsConnected
        {
            get { return _client != null && _client.Connected; }
        }

        /// <summary>
        /// 在后台线程中连接并接收
        /// </summary>
        public void Connect()
        {
            // Reset so a client that was closed can be connected again.
            _closed = false;
            _receiveThread = new Thread(Run) { IsBackground = true };
            _receiveThread.Start();
        }

        public bool Send(string text)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                lock (_sendLock)
                {
                    // Null while disconnected or between retries, which returns false instead of
                    // throwing.
                    if (_stream == null)
                    {
                        return false;
                    }
                    _stream.Write(data, 0, data.Length);
                    _stream.Flush();
                }
                return true;
            }
            catch
            {
                // Any write error also yields false.
                return false;
            }
        }

        public void Close()
        {
            // Set before closing the socket so the failing ReadLine in Run is treated as shutdown,
            // not as a disconnect to retry.
            _closed = true;
            CloseSocket();
        }

        private void CloseSocket()
        {
            lock (_sendLock)
            {
                if (_stream != null)
                {
                    _stream.Close();
                    _stream = null;
                }
                if (_client != null)
                {
                    _client.Close();
                    _client = null;
                }
            }
        }

        private void Run()
        {
            // Counts consecutive attempts that ended in an exception; reset to 0 once a connection
            // succeeds, so only an unbroken failure streak ends the loop.
            int failTimes = 0;
            while (!_closed)
            {
                try
                {
                    TcpClient client = new TcpClient();
                    client.Connect(Ip, Port);
                    EventHandler<NetEventArgs> connected;
                    lock (_sendLock)
                    {
                        _client = client;
                        _stream = client.GetStream();
                        // Snapshot the handlers under the lock and raise outside it; paired with
                        // the check in the add accessor, each subscriber sees this connect exactly
                        // once.
                        connected = _connectedServer;
                    }
                    failTimes = 0;
                    Raise(connected, new Session());
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    {
                        string line;
                        while (!_closed && (line = reader.ReadLine()) != null)
                        {
                            // ReadLine has already stripped the line ending; blank lines raise
                            // nothing.
                            if (line.Length > 0)
                            {
                                Raise(ReceivedDatagram, new Session { Datagram = line });
                            }
                        }
                    }
                }
                catch
                {
                    failTimes++;
                }
                // Runs after both a clean end of stream and an error.
                CloseSocket();
                if (_closed)
                {
                    break;
                }
                Raise(DisConnectedServer, new Session());
                // ReConnectTimes of 0 or less retries forever. With 3, three failed connects in a
                // row end the loop; a server that closes cleanly never increments failTimes.
                if (ReConnectTimes > 0 && failTimes >= ReConnectTimes)
                {
                    break;
                }
                // Floor of 100 ms, so a ReConnectTime of 0 still waits 100 ms between attempts.
                Thread.Sleep(Math.Max(ReConnectTime, 100));
            }
        }

        private void Raise(EventHandler<NetEventArgs> handler, Session session)
        {
            if (handler != null)
            {
                // Handler exceptions are swallowed; otherwise they would reach Run's catch, count
                // as a failure and drop a live connection.
                try
                {
                    handler(this, new NetEventArgs(session));
                }
                catch
                {
                }
            }
        }
    }
}
