using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using JalvaRen.Middleware.Business.WCFClient;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.WCF.Contract;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part006
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class RecordingOnlineService : IToOnlineService
    {
        public string Calls = "";

        public bool LogonIn(string key)
        {
            Calls += "LogonIn:" + key + ";";
            return true;
        }

        public void Heart(string key)
        {
            Calls += "Heart:" + key + ";";
        }
    }

    public class WcfClientTests
    {
        /// <summary>
        /// The cloud's callback names the command; each kind reaches its own resolver and answers in that
        /// resolver's shape.
        /// </summary>
        [Fact]
        public void Execute_RoutesCommandsToTheirResolvers()
        {
            var service = new BusinessToOfflineService();

            var hello = JObject.Parse(service.Execute("SayHello", "{\"UserName\":\"Li\",\"Age\":30}", 0, ""));
            Assert.Equal("0", (string)hello["code"]);
            Assert.Equal("Li", (string)hello["data"]["Name"]);

            // PDA requests reach the PDA API (the LAN REST entry) through PDADuplexHelper: its reply, not a WCFResult
            var pda = JObject.Parse(service.Execute("PDARequest", "{\"method\":\"GetSqlServerTime\",\"parm\":null}", 0, ""));
            Assert.NotNull(pda["StatusNo"]);
            Assert.Null(pda["code"]);

            // merchant-assistant requests reach CommonBLL by method name; an unknown name gets -9 "接口不存在"
            var ma = JObject.Parse(service.Execute("MerchantAssistantRequest", "{\"method\":\"GetSqlServerTime\",\"parm\":{}}", 0, ""));
            Assert.NotNull(ma["Data"]);
            var unknown = JObject.Parse(service.Execute("MerchantAssistantRequest", "{\"method\":\"NoSuchMaOp\",\"parm\":{}}", 0, ""));
            Assert.Equal("-9", (string)unknown["StatusNo"]);
            Assert.Equal("接口不存在", (string)unknown["Message"]);

            // an 8-field name is a chunk of an upload; index -1 only probes the channel
            Assert.Contains("通道测试", service.Execute("7#001#MerchantAssistant#InsertStocktaking2#x#probe#1#-1", "", 0, ""));
        }

        /// <summary>
        /// Chunks of one upload may arrive in any order: once all are in, they are joined by index, the
        /// stocktake runs and its result is posted to the cloud with the sheet number of the joined text.
        /// </summary>
        [Fact]
        public async Task ChunkedUpload_JoinsChunksByIndexAndPostsResult()
        {
            string url = RequestUrl.MerchantAssistant;
            string prefix = url.Substring(0, url.IndexOf("/api/")) + "/";
            string full = "{\"method\":\"InsertStocktaking2\",\"parm\":{\"Master\":{\"SheetNo\":\"PD0006\"},\"Detail\":[]}}";
            int third = full.Length / 3;
            string[] chunks = { full.Substring(0, third), full.Substring(third, third), full.Substring(2 * third) };
            string upload = "up" + Guid.NewGuid().ToString("N");
            string path = null, body = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Task serve = Task.Run(() =>
                {
                    var ctx = listener.GetContext();
                    path = ctx.Request.Url.AbsolutePath;
                    using (var reader = new StreamReader(ctx.Request.InputStream)) { body = reader.ReadToEnd(); }
                    byte[] reply = Encoding.UTF8.GetBytes("{\"Success\":true,\"StatusNo\":\"-100\"}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
                var service = new BusinessToOfflineService();
                foreach (int index in new[] { 2, 0, 1 })
                {
                    Assert.Equal("", service.Execute("7#001#MerchantAssistant#InsertStocktaking2#x#" + upload + "#3#" + index, chunks[index], 0, ""));
                }
                Assert.Same(serve, await Task.WhenAny(serve, Task.Delay(TimeSpan.FromSeconds(60))));
            }
            Assert.Equal("/api/MerchantAssistantApi/MerchantAssistant/APIStatus", path);
            var posted = JObject.Parse(body);
            Assert.Equal("PD0006", (string)posted["SheetNo"]);
            Assert.Equal("InsertStocktaking2", (string)posted["SheetType"]);
            Assert.Equal("7", (string)posted["CustId"]);
            Assert.Equal("001", (string)posted["BranchNo"]);
        }

        /// <summary>
        /// The shipped endpoint file is usable as it is: the first check logs in with the key, the next
        /// one only sends a heartbeat on the open channel.
        /// </summary>
        [Fact]
        public void LogInBranchByKey_LogsInOverShippedEndpointThenSendsHeart()
        {
            string configPath = Dravobex.WCF.Model.ServicesConfig.GetConfigPath();
            Assert.NotNull(configPath);
            string address = null;
            foreach (var endpoint in XDocument.Load(configPath).Descendants("endpoint"))
            {
                if ((string)endpoint.Attribute("name") == "IToOnlineService") address = (string)endpoint.Attribute("address");
            }
            var online = new RecordingOnlineService();
            var host = new ServiceHost(online);
            host.AddServiceEndpoint(typeof(IToOnlineService), new NetTcpBinding(SecurityMode.None), address);
            host.Open();
            try
            {
                BusinessWcfClientImp.Instrance.LogOutBranch();
                Assert.True(BusinessWcfClientImp.Instrance.LogInBranchByKey("shop-6"));
                Assert.True(BusinessWcfClientImp.Instrance.LogInBranchByKey("shop-6"));
                Assert.Equal("LogonIn:shop-6;Heart:shop-6;", online.Calls);
            }
            finally
            {
                BusinessWcfClientImp.Instrance.LogOutBranch();
                host.Abort();
                // Mono's WCF client leaves an ambient transaction on the calling thread
                System.Transactions.Transaction.Current = null;
            }
        }
    }
}
