/*
 * Checks that CustDuplexChannelfactory can build a duplex WCF channel from an endpoint defined in
 * a separate config file, and that the service's callback reaches the client. The test takes a
 * free loopback port and writes a temporary config with a security-less netTcp client endpoint. It
 * hosts OnlineService on the same address, then calls LogonIn and Heart through the proxy.
 * OnlineService answers LogonIn by calling Reconnect on the caller's callback channel, and
 * OfflineCallback stores the key and sets an event that the test waits on.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Dravobex.WCF.Channel;
using Dravobex.WCF.Contracts;
using JalvaRen.WCF.Contract;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part024
{
    /// <summary>
    /// PerSession gives each client session its own service instance, and the callback channel
    /// taken from OperationContext is that of the calling proxy.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class OnlineService : IToOnlineService
    {
        public bool LogonIn(string key)
        {
            // Reconnect is the one-way operation of the callback contract
            OperationContext.Current.GetCallbackChannel<IToOfflineService>().Reconnect(key);
            return true;
        }

        public void Heart(string key)
        {
        }
    }

    public class OfflineCallback : IToOfflineService
    {
        /// <summary>
        /// Written on a WCF dispatch thread and read by the test only after Arrived is set; waiting
        /// on the event orders the write before the read.
        /// </summary>
        public string Received;
        public readonly ManualResetEventSlim Arrived = new ManualResetEventSlim();

        public void Reconnect(string key)
        {
            Received = key;
            Arrived.Set();
        }

        public string Execute(string commandName, string parameter, int custid, string branchno)
        {
            return null;
        }

        public bool TestConnect(string testMessage)
        {
            return true;
        }
    }

    public class CustDuplexChannelfactoryTests
    {
        [Fact]
        public void ChannelFromConfigFileReachesNetTcpHostAndGetsOneWayCallback()
        {
            // Port 0 lets the system choose a free port, which is released again right away so the
            // service host can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "net.tcp://127.0.0.1:" + port + "/online";

            // A unique file name keeps runs apart. The endpoint name, contract and security mode
            // None must agree with the factory arguments and the host so the two sides can
            // connect.
            string configPath = Path.Combine(Path.GetTempPath(), "Services-" + Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(configPath,
                "<configuration><system.serviceModel><bindings><netTcpBinding><binding name=\"plain\"><security mode=\"None\" /></binding></netTcpBinding></bindings>" +
                "<client><endpoint name=\"IToOnlineService\" address=\"" + address + "\" binding=\"netTcpBinding\" bindingConfiguration=\"plain\" contract=\"" + typeof(IToOnlineService).FullName + "\" /></client>" +
                "</system.serviceModel></configuration>");

            var host = new ServiceHost(typeof(OnlineService));
            // The host builds its endpoint in code with the same address and security mode; the
            // config file describes only the client side.
            host.AddServiceEndpoint(typeof(IToOnlineService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            IToOnlineService proxy = null;
            try
            {
                var callback = new OfflineCallback();
                var factory = new CustDuplexChannelfactory<IToOnlineService>(new InstanceContext(callback), "IToOnlineService", configPath);
                proxy = factory.CreateChannel();

                Assert.True(proxy.LogonIn("shop-key"));
                // Reconnect is one-way, so LogonIn can return before the callback has run;
                // Arrived.Wait allows up to 10 seconds for it.
                proxy.Heart("shop-key");
                Assert.True(callback.Arrived.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal("shop-key", callback.Received);
            }
            finally
            {
                (proxy as ICommunicationObject)?.Abort();
                // Abort tears down proxy and host without a graceful close, so cleanup cannot hang
                // after a failed assertion.
                host.Abort();
                File.Delete(configPath);
                // Mono's WCF client leaves an ambient transaction on the calling thread; later tests on
                // this thread (SQLite connections enlist in it) would inherit it.
                System.Transactions.Transaction.Current = null;
            }
        }
    }
}
