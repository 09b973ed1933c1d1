/*
 * Tests how merchant-assistant calls validate an access token against the cloud. Cloud is a
 * one-shot HttpListener on the host of RequestUrl.MerchantAssistant. It records the path and body
 * of the single request it answers and replies with canned JSON. The tests overwrite static
 * settings such as SystemSetConfigHelper.Current and RequestUrl.MerchantAssistant, and restore
 * RequestUrl afterwards. The xUnit collection makes them run one at a time with other tests of
 * that collection.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Business.MerchantAssistant.ItemInfo;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Data.MerchantAssistant.HttpRequest.AccessTokenDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// The merchant-assistant API asks the cloud (appSetting MerchantAssistantApiHost) whether an
    /// access token is valid; StatusNo -100 and -15 let the call go on.
    /// </summary>
    [Collection("Part008 shared state")]
    public class AccessTokenTests
    {
        /// <summary>
        /// Empty subclass, so the tests call AccessTokenBaseBLL's behaviour unchanged.
        /// </summary>
        private class Bll : AccessTokenBaseBLL
        {
        }

        /// <summary>
        /// Answers one request on the cloud host with the given JSON and records path and body.
        /// </summary>
        private sealed class Cloud : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly Task _serve;
            public string Path;
            public string Body;

            public Cloud(string answer)
            {
                string url = string.Format(RequestUrl.MerchantAssistant, "");
                _listener.Prefixes.Add(url.Substring(0, url.IndexOf("/api/")) + "/");
                _listener.Start();
                _serve = Task.Run(() =>
                {
                    // Blocks until one request arrives; only that one request is served.
                    var ctx = _listener.GetContext();
                    Path = ctx.Request.Url.AbsolutePath;
                    using (var reader = new StreamReader(ctx.Request.InputStream)) { Body = reader.ReadToEnd(); }
                    byte[] reply = Encoding.UTF8.GetBytes(answer);
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
            }

            public void Dispose()
            {
                // Waits up to 5 s for the request to be answered so Path and Body are set. Closing
                // the listener then ends a GetContext still waiting.
                _serve.Wait(5000);
                _listener.Close();
            }
        }

        private static Bll NewBll()
        {
            // A new default settings model before each test keeps settings left by other tests
            // from changing the validation.
            SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
            return new Bll();
        }

        [Fact]
        public void Blank_token_is_refused_without_asking_the_cloud()
        {
            // A whitespace token is refused by the base BLL with "-1". An empty token sent through
            // CommonBLL gives "-9" and its own message.
            var check = NewBll().ValidateAccessToken(new AuthorityVerificationReq { AccessToken = " " });
            Assert.False(check.Success);
            Assert.Equal("-1", check.StatusNo);

            var api = JalvaRen.Middleware.Business.MerchantAssistant.CommonBLL.Instance.ValidateAccessToken(new AuthorityVerificationReq { AccessToken = "" });
            Assert.False(api.Success);
            Assert.Equal("-9", api.StatusNo);
            Assert.Equal("AccessToken不能为空", api.Message);
        }

        [Theory]
        [InlineData("-100", true)]
        [InlineData("-15", true)]
        [InlineData("-8", false)]
        public void The_cloud_status_decides_whether_a_local_call_goes_on(string status, bool goesOn)
        {
            var bll = NewBll();
            bool called = false;
            ReturnModel<object> result;
            // The reply's message is "m" plus the status, so the test can check the message is
            // passed through unchanged.
            var cloud = new Cloud("{\"Success\":true,\"StatusNo\":\"" + status + "\",\"Message\":\"m" + status + "\"}");
            try
            {
                result = bll.DWTCommonFunWithValidateAccessToken(r => { called = true; return "done"; },
                    new BaseReq { AccessToken = "tok-1" }, "Local", "Op");
            }
            finally
            {
                // Disposed in finally so the listener is released even if the call throws, and
                // before the asserts so the recorded request is complete.
                cloud.Dispose();
            }
            Assert.EndsWith("/api/MerchantAssistantApi/MerchantAssistant/AccessTokenValidate", cloud.Path);
            Assert.Contains("tok-1", cloud.Body);
            // Statuses -100 and -15 run the local function. -8 returns the cloud's status and
            // message instead.
            Assert.Equal(goesOn, called);
            if (goesOn)
            {
                Assert.True(result.Success);
                Assert.Equal("done", result.Data);
            }
            else
            {
                Assert.False(result.Success);
                Assert.Equal(status, result.StatusNo);
                Assert.Equal("m" + status, result.Message);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Local_barcode_info_goes_on_only_with_a_token_the_cloud_issued(bool issued)
        {
            NewBll();
            // Port 0 binds a free loopback port, which is released and then handed to the stub.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string saved = RequestUrl.MerchantAssistant;
            // Points the API at the stub; the static URL is restored in finally.
            RequestUrl.MerchantAssistant = "http://127.0.0.1:" + port + "/api/MerchantAssistantApi/MerchantAssistant/{0}";
            try
            {
                using (new CloudApiStub(new[] { port }))
                {
                    // The issued case gets its token from the stub through AccessTokenDI; the
                    // other uses a token the stub never handed out.
                    string token = issued ? AccessTokenDI.Instance.GetBossData<BaseReq, BaseReq>(new BaseReq()).Data.AccessToken : "tok-not-issued";
                    var r = ItemInfoLocalBI.Instance.GetBarcodeInfo(new GetBarcodeInfoReq { AccessToken = token });
                    Assert.Equal(issued, r.Success);
                    // A token the stub issued passes with "-100"; an unknown one is refused with
                    // "-4".
                    Assert.Equal(issued ? "-100" : "-4", r.StatusNo);
                }
            }
            finally
            {
                RequestUrl.MerchantAssistant = saved;
            }
        }

        [Fact]
        public void Remote_calls_skip_the_check_and_wrap_what_the_function_gives()
        {
            var bll = NewBll();
            var req = new BaseReq { AccessToken = "" };
            var own = new ReturnModel<object> { StatusNo = "-16", Message = "own" };

            // "Remote" skips the token check even with an empty token. A ReturnModel<object> comes
            // back as the same instance, a typed ReturnModel<string> keeps its Data, and an
            // exception becomes "-9" with its message.
            Assert.Same(own, bll.DWTCommonFunWithValidateAccessToken(r => own, req, "Remote", "Op"));
            var typed = bll.DWTCommonFunWithValidateAccessToken(r => new ReturnModel<string> { Data = "x" }, req, "Remote", "Op");
            Assert.Equal("x", typed.Data);
            var failed = bll.DWTCommonFunWithValidateAccessToken(r => { throw new InvalidOperationException("boom"); }, req, "Remote", "Op");
            Assert.Equal("-9", failed.StatusNo);
            Assert.Equal("boom", failed.Message);
        }
    }
}
