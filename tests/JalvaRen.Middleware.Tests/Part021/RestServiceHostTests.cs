/*
 * Brings up the three REST hosts behind RESTServiceHelper and posts requests that fail validation,
 * checking that each host answers on loopback with its JSON envelope. The facade's own restart
 * reads its address from SQL, so with an unreachable connection string the hosts stay down. The
 * test then opens each host by calling the helpers' non-public start methods on a free port and
 * checks that IsServiceRunning becomes true. It stops everything through the facade in a finally
 * block. MerchantAssistantService2Helper is looked up by name in the same assembly as
 * RESTServiceHelper.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.WCF.RESTHelper;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part021
{
    public class RestServiceHostTests
    {
        /// <summary>
        /// The three REST hosts run on 127.0.0.1 and each answers with the code's own JSON envelope:
        /// the PDA service rejects a wrong signature, both merchant-assistant services a missing token (GetBarcodeInfo too).
        /// </summary>
        [Fact]
        public void EachServiceAnswersOnLoopbackWithItsEnvelope()
        {
            var facade = RESTServiceHelper.Create();
            // The address is read from SQL (pda_t_restful_config); with nothing listening the hosts stay down.
            string savedConn = SystemCacheHelper.Current.ConnectionString;
            // The saved connection string is restored right after the restart attempt, whether or
            // not the restart throws.
            SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=shopdb;User ID=sa;Password=pw;Connect Timeout=1";
            try
            {
                facade.ReStartService();
            }
            finally
            {
                SystemCacheHelper.Current.ConnectionString = savedConn;
            }
            // The failed restart must leave the facade reporting that nothing is running.
            Assert.False(facade.IsServiceRunning());

            // The hosts are opened with the helpers' own binding and behaviours, on a free port.
            string baseUrl = "http://127.0.0.1:" + FreePort() + "/";
            var wcf = typeof(RESTServiceHelper).Assembly;
            Start(PDARestServiceHelper.Create(), "StartPDARest", baseUrl + "kmservice");
            Start(MerchantAssistantServiceHelper.Create(), "StartMerchantAssistantRest", baseUrl + "merchantassistant");
            // The type is found by its full name in the helpers' assembly, and an instance is
            // obtained by calling its static Create with no arguments.
            var helper2 = wcf.GetType("JalvaRen.WCF.RESTHelper.MerchantAssistantService2Helper").GetMethod("Create").Invoke(null, null);
            Start(helper2, "StartMerchantAssistantRest2", baseUrl + "merchantassistant2");
            try
            {
                // The facade reports running here, even though the hosts were opened through the
                // helpers rather than by the facade itself.
                Assert.True(facade.IsServiceRunning());

                // A wrong sig fails the PDA signature check, and the reply's Message is compared
                // with the service's own text.
                var pda = Post(baseUrl + "kmservice/GetBitBranchInfoList", "{\"req\":{\"sig\":\"wrong\",\"row_version\":0}}");
                Assert.False((bool)pda["Success"]);
                Assert.Equal("签名错误", (string)pda["Message"]);

                // An empty AccessToken is rejected with StatusNo "-9".
                var ma1 = Post(baseUrl + "merchantassistant/GetCustomerList", "{\"req\":{\"AccessToken\":\"\"}}");
                Assert.False((bool)ma1["Success"]);
                Assert.Equal("-9", (string)ma1["StatusNo"]);

                // A request that carries no token at all gets the same "-9" failure from the
                // second service.
                var ma2 = Post(baseUrl + "merchantassistant2/GetSupList", "{\"req\":{}}");
                Assert.False((bool)ma2["Success"]);
                Assert.Equal("-9", (string)ma2["StatusNo"]);

                // For GetBarcodeInfo the check is on the message text rather than on StatusNo.
                var barcode = Post(baseUrl + "merchantassistant2/GetBarcodeInfo", "{\"req\":{}}");
                Assert.False((bool)barcode["Success"]);
                Assert.Equal("AccessToken不能为空", (string)barcode["Message"]);
            }
            finally
            {
                // StopService runs even after a failed assertion, so the port is not left bound
                // for later tests.
                facade.StopService();
            }
            Assert.False(facade.IsServiceRunning());
        }

        private static void Start(object helper, string method, string url)
        {
            // The flags leave out Public, so only a non-public instance method with this name is
            // found; it receives the host's base URL.
            helper.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(helper, new object[] { url });
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system choose a free loopback port; the listener is stopped
            // right away, so the port is only likely, not certain, to be free when the hosts bind
            // it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static JObject Post(string url, string body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // UploadString sends the body with POST and returns the reply decoded as UTF-8; a
                // non-success HTTP status throws a WebException instead of returning the body.
                return JObject.Parse(client.UploadString(url, body));
            }
        }
    }
}
