using JalvaRen.Middleware.Common.WebApi.BaseApi;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part001
{
    public class RequestUrlTests
    {
        [Fact]
        public void CloudUrlsAreBuiltFromTheAppSettingsHosts()
        {
            // The trailing slash of the setting is trimmed, an unset host falls back to its default.
            Assert.Equal("http://127.0.0.1:18080/api/base/General/{0}", RequestUrl.General);
            Assert.Equal("http://127.0.0.1:18081/api/PDA/PDAApi/{0}", RequestUrl.PDASync);
            Assert.Equal("https://retail.example/api/mall/Order/{0}", RequestUrl.WPT);
            Assert.Equal("/api/loan/uploader/{0}", RequestUrl.LoanDataApi);
        }
    }
}
