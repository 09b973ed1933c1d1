using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Update.Upgrade;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part020
{
    public class UpgradeTests
    {
        private const string ShopConfig = "<SystemSetConfigModel><Product><Code>1</Code></Product><ShopInfo>"
            + "<ClientInfoSet><ClientCode>7</ClientCode></ClientInfoSet><ShopInfoSet><ShopCode>001</ShopCode></ShopInfoSet></ShopInfo></SystemSetConfigModel>";

        /// <summary>
        /// The program upgrade posts the shop and the local version to General/CheckVersion and takes the
        /// answer (IsNeedUpgrade, UpgradeType 0 choice / 1 forced / 2 silent, url) on "0000"; any other
        /// code or an unreachable cloud means no upgrade. (CreateUpgradeInstanse, which turns the answer
        /// into ChoiceUpgrade/ForceUpgrade/SilenceUpgrage/NoUpgrage, names WPF dialog classes that Mono
        /// cannot load, so it is followed through the code only.)
        /// </summary>
        [Theory]
        [InlineData("{\"code\":\"0000\",\"data\":{\"IsNeedUpgrade\":true,\"UpgradeType\":1,\"VersionCode\":\"3.2.0\",\"DownLoadUrl\":\"http://dl/x.zip\"}}", true)]
        [InlineData("{\"code\":\"5001\",\"msg\":\"fail\",\"data\":{\"IsNeedUpgrade\":true,\"UpgradeType\":1}}", false)]
        public void GetUpdateInfo_PostsShopAndVersion_TakesCloudAnswer(string answer, bool need)
        {
            using (new TempFile("Config/SystemSetConfig.xml", ShopConfig))
            using (new TempFile("Xml/Version.xml", "<CheckModel><VersionCode>3.1.0</VersionCode></CheckModel>"))
            {
                CheckVesionRes res;
                var cloud = new CloudStub(answer);
                using (cloud)
                {
                    res = CommUpgrade.GetUpdateInfo(string.Format(RequestUrl.General, "CheckVersion"));
                }
                Assert.Equal("/api/base/General/CheckVersion", cloud.Path);
                Assert.Contains("\"CustId\":7,\"BrachNo\":\"001\",\"VersionCode\":\"3.1.0\",\"BranchKey\":\"7#001\"", cloud.Body);
                Assert.Equal(need, res.IsNeedUpgrade);
                if (need)
                {
                    Assert.Equal(1, res.UpgradeType);
                    Assert.Equal("http://dl/x.zip", res.DownLoadUrl);
                }
                Assert.False(CommUpgrade.GetUpdateInfo(string.Format(RequestUrl.General, "CheckVersion")).IsNeedUpgrade);
            }
        }

        /// <summary>
        /// Upgrades are switched off when Config/CloseChoose.cache holds 1 (read once, trimmed).
        /// </summary>
        [Fact]
        public void IsCloseUpgrade_ReadFromCloseChooseCache()
        {
            try
            {
                using (new TempFile("Config/CloseChoose.cache", "1\r\n"))
                {
                    CommUpgrade.IsCloseUpgrade = null;
                    Assert.Equal("1", CommUpgrade.IsCloseUpgrade);
                }
                using (new TempFile("Config/CloseChoose.cache", null))
                {
                    CommUpgrade.IsCloseUpgrade = null;
                    Assert.NotEqual("1", CommUpgrade.IsCloseUpgrade);
                }
            }
            finally
            {
                CommUpgrade.IsCloseUpgrade = null;
            }
        }
    }
}
