/*
 * Exercises the TCP push client from both ends. The test owns a TcpListener on AppConfig's address
 * and port, the client connects through TcpStatusCheckHelper.InitSocket, and the test reads the
 * client's lines and writes command frames back. The constructor installs a model with product
 * code "2", client code "12" and shop "B1", which supply the login body's CustId and BranchNo.
 * Incoming frames reach the resolver held by BusinessObjectResolverFactory, so one test registers
 * a Recorder. Dispose closes the client, clears that registration and restores the model. The last
 * tests check CreateCmdProcessor's name mapping without a socket.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using JalvaRen.Middleware.Business.TCPClient;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part005
{
    /// <summary>
    /// The TCP push client against a listener on AppConfig.TcpServerIp:TcpServerPort (appSettings).
    /// </summary>
    [Collection("Part008 shared state")]
    public class TcpPushClientTests : IDisposable
    {
        private readonly SystemSetConfigModel _saved;
        private readonly TcpListener _listener;

        public TcpPushClientTests()
        {
            _saved = SystemSetConfigHelper.Current.SystemSetModel;
            var model = new SystemSetConfigModel();
            model.Product.Code = "2";
            model.ShopInfo.ClientInfoSet.ClientCode = "12";
            model.ShopInfo.ShopInfoSet.ShopCode = "B1";
            SystemSetConfigHelper.Current.SystemSetModel = model;
            // The listener is started here, before any Connect call, so the client has something
            // to connect to when InitSocket runs.
            _listener = new TcpListener(IPAddress.Parse(AppConfig.TcpServerIp), AppConfig.TcpServerPort);
            _listener.Start();
        }

        public void Dispose()
        {
            // Closing the client before stopping the listener ends the session from the client
            // side. Register(null) removes a Recorder a test may have registered.
            TcpClientHelper.CloseConnect();
            BusinessObjectResolverFactory.Register(null);
            _listener.Stop();
            SystemSetConfigHelper.Current.SystemSetModel = _saved;
        }

        private StreamReader Connect(out NetworkStream stream)
        {
            // InitSocket makes the client dial out. The accept is given 5 seconds, so a client
            // that never connects fails the test instead of blocking it.
            new TcpStatusCheckHelper().InitSocket();
            var accept = _listener.AcceptTcpClientAsync();
            Assert.True(accept.Wait(5000), "client did not connect");
            TcpClient server = accept.Result;
            // With this receive timeout, a ReadLine that gets no data throws after 5 seconds
            // instead of hanging.
            server.ReceiveTimeout = 5000;
            stream = server.GetStream();
            return new StreamReader(stream, Encoding.UTF8);
        }

        private static void Send(NetworkStream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Frame parameters travel as Base64 of their UTF-8 bytes, so non-ASCII text such as the
        /// character in the ScanBuy frame arrives intact.
        /// </summary>
        private static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        [Fact]
        public void Login_then_heartbeat_and_a_login_error_closes_the_connection()
        {
            NetworkStream stream;
            StreamReader reader = Connect(out stream);
            // Sign = md5(md5("BranchNo=B1&CustId=12")), keys in sorted order
            string sign = DEncrypt.EnMD5(DEncrypt.EnMD5("BranchNo=B1&CustId=12"));
            // CustId is written as a number and SerialNo as an empty string, so this text matches
            // the client's serialisation exactly, field order included.
            string body = "{\"CustId\":12,\"BranchNo\":\"B1\",\"Sign\":\"" + sign + "\",\"SerialNo\":\"\"}";
            // Connecting alone makes the client send Login with this body as its first line.
            Assert.Equal("Login " + body, reader.ReadLine());

            // SocketPing returns true while the connection is up, and it sends the same body under
            // Ping as a heartbeat.
            Assert.True(TcpStatusCheckHelper.SocketPing());
            Assert.Equal("Ping " + body, reader.ReadLine());

            // the default resolver -> LoginCmdProcessor -> TcpClientHelper.CloseConnect
            Send(stream, "Login " + B64("error") + " 0\r\n");
            // A null line means the client closed its end after the login error; SocketPing then
            // reports false.
            Assert.Null(reader.ReadLine());
            Assert.False(TcpStatusCheckHelper.SocketPing());
        }

        [Fact]
        public void Frames_are_split_into_command_base64_parameter_cmdId_custId_and_branch()
        {
            // A BlockingCollection lets the test wait, with a timeout, for resolver calls made on
            // another thread.
            var got = new BlockingCollection<string>();
            BusinessObjectResolverFactory.Register(new Recorder(got));
            NetworkStream stream;
            StreamReader reader = Connect(out stream);
            // Discards the Login line so that only the frames this test sends matter afterwards.
            reader.ReadLine();

            // Two frames go in one write, separated by CRLF. The full form carries cmdId 7, custId
            // 12 and branch B1. The Notice frame has only a command and a parameter, so the
            // Recorder sees 0, 0 and an empty branch.
            Send(stream, "ScanBuy " + B64("{\"parm\":\"中\"}") + " 7 12 B1\r\nNotice " + B64("n1") + "\r\n");
            string first, second;
            Assert.True(got.TryTake(out first, 5000));
            Assert.True(got.TryTake(out second, 5000));
            Assert.Equal("ScanBuy|{\"parm\":\"中\"}|7|12|B1", first);
            Assert.Equal("Notice|n1|0|0|", second);
        }

        /// <summary>
        /// UpdateSql asks the cloud (appSetting BaseApiHost) for the script version; with no update to
        /// run it acknowledges the command id.
        /// </summary>
        [Fact]
        public void UpdateSql_asks_the_script_version_and_acknowledges_the_command()
        {
            var got = new BlockingCollection<string>();
            // Formatting RequestUrl.General with an empty argument yields the cloud address. Its
            // part before /api/ becomes the listener prefix, so both requests the processor makes
            // arrive here.
            string url = string.Format(RequestUrl.General, "");
            var cloud = new HttpListener();
            cloud.Prefixes.Add(url.Substring(0, url.IndexOf("/api/")) + "/");
            cloud.Start();
            Task.Run(() =>
            {
                // Every request gets this same reply, code "0000" with IsNeedUpdate false, so the
                // processor has no script to run.
                byte[] reply = Encoding.UTF8.GetBytes("{\"code\":\"0000\",\"data\":{\"IsNeedUpdate\":false}}");
                // The loop ends when cloud.Close makes GetContext throw, which ends the background
                // task.
                while (true)
                {
                    var ctx = cloud.GetContext();
                    // Each request is recorded as its path, a space and its body, the form the two
                    // assertions compare in order.
                    got.Add(ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                }
            });
            try
            {
                NetworkStream stream;
                StreamReader reader = Connect(out stream);
                reader.ReadLine();

                Send(stream, "UpdateSql " + B64("{}") + " 9 12 B1\r\n");
                string check, ack;
                Assert.True(got.TryTake(out check, 5000));
                // The "p" field of the version check carries the product code "2" set in the
                // constructor.
                Assert.StartsWith("/api/base/General/CheckSqlVersion {\"p\":\"2\",", check);
                Assert.True(got.TryTake(out ack, 5000));
                // The acknowledgement posts the frame's cmdId 9 with Status 2.
                Assert.Equal("/api/base/TcpCommand/UpdateTcpStatus {\"Id\":9,\"Status\":2}", ack);
            }
            finally
            {
                cloud.Close();
            }
        }

        /// <summary>
        /// PayResult, SendPacket and Notice share LoanCmdProcessor, and FinanceDataTask is accepted
        /// but mapped to NoFindCmdProcessor.
        /// </summary>
        [Theory]
        [InlineData("Login", typeof(LoginCmdProcessor))]
        [InlineData("ScanBuy", typeof(ScanBuyCmdProcessor))]
        [InlineData("PayResult", typeof(LoanCmdProcessor))]
        [InlineData("SendPacket", typeof(LoanCmdProcessor))]
        [InlineData("Notice", typeof(LoanCmdProcessor))]
        [InlineData("UpdateSql", typeof(UpdateSqlCmdProcessor))]
        [InlineData("Upgrade", typeof(UpgradeCmdprocessor))]
        [InlineData("Collect", typeof(DataCollectClientConsoleCmdProcessor))]
        [InlineData("FinanceDataTask", typeof(NoFindCmdProcessor))]
        public void Each_command_goes_to_its_processor(string command, Type processor)
        {
            Assert.IsType(processor, CmdProcessor.CreateCmdProcessor(command, "p", 1, 2, "B"));
        }

        [Fact]
        public void An_unknown_command_name_is_not_dispatched()
        {
            // A name outside the known set throws ArgumentException rather than being given
            // NoFindCmdProcessor.
            Assert.Throws<ArgumentException>(() => CmdProcessor.CreateCmdProcessor("Bogus", "p"));
        }

        /// <summary>
        /// Replaces the business layer for one test: it records each call's five arguments joined
        /// by '|' and answers "false".
        /// </summary>
        private class Recorder : IBusinessObjectResolver
        {
            private readonly BlockingCollection<string> _got;

            public Recorder(BlockingCollection<string> got)
            {
                _got = got;
            }

            public string ExecuteCommand(string commandName, string parameter, int cmdId = 0, int custid = 0, string brancheNo = "")
            {
                _got.Add(string.Join("|", commandName, parameter, cmdId, custid, brancheNo));
                return "false";
            }
        }
    }
}
