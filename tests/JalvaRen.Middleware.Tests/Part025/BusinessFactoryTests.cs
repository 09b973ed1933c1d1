/*
 * Covers two BusinessFactory products. The first test listens on the host part of the CustSync
 * URL, and a background task answers one request with a canned "0000" reply while GetCustSyncNotes
 * runs. It then checks the captured path and body and the parsed result. After the listener is
 * disposed, the same call must return a non-"0000" code with no data. The second test casts each
 * loan object to BusinessLoanImp and reads its ApiUrl and chosen script.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data.Boss;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part025
{
    public class BusinessFactoryTests
    {
        /// <summary>
        /// The upload jobs read each sync note through GetCustSyncNotes and upload only on "0000";
        /// an unreachable cloud must come back as a non-"0000" code, not an exception.
        /// </summary>
        [Fact]
        public async Task GetCustSyncNotes_PostsToCustSync_AndFailsSoftWhenCloudIsDown()
        {
            string url = string.Format(RequestUrl.CustSync, "");
            string prefix = url.Substring(0, url.IndexOf("/api/")) + "/";
            string path = null, body = null;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
                Task serve = Task.Run(() =>
                {
                    // GetContext blocks until one request arrives; the task handles that request
                    // and ends.
                    var ctx = listener.GetContext();
                    path = ctx.Request.Url.AbsolutePath;
                    using (var reader = new StreamReader(ctx.Request.InputStream)) { body = reader.ReadToEnd(); }
                    byte[] reply = Encoding.UTF8.GetBytes("{\"code\":\"0000\",\"data\":{\"CustId\":7,\"DataType\":\"foodbill\",\"Timestamp\":\"4200\"}}");
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
                var result = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(7, "foodbill", "001");
                // Awaiting the task before the asserts makes sure path and body have been written.
                await serve;
                Assert.Equal("/api/flow/CustSync/GetCustSyncNotes", path);
                Assert.Contains("\"DataType\":\"foodbill\"", body);
                Assert.Equal("0000", result.code);
                Assert.Equal("4200", result.data.Timestamp);
            }
            // The listener is closed here, so this request fails to connect, and GetCustSyncNotes
            // has to turn that into a result object instead of throwing.
            var down = BusinessFactory.CreateBusinessBoss().GetCustSyncNotes(7, "foodbill", "001");
            Assert.NotEqual("0000", down.code);
            Assert.Null(down.data);
        }

        /// <summary>
        /// The loan object is chosen by the command: the finance voucher task uses the FinancePlus
        /// API and its own script, the store receipts the Xdl script, the rest the plain loan ones.
        /// </summary>
        [Fact]
        public void CreateBusinessLoan_CommandSelectsApiAndScript()
        {
            // Three distinct script names let each GetScriptUrl result show which one the command
            // selected.
            var item = new BaseAppConfigItem { LoanDataScript = "loan.sql", XdlLoanDataScript = "xdl.sql", FinanceLoanDataScript = "finance.sql" };
            var finance = (BusinessLoanImp)BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.FinanceDataTask);
            var store = (BusinessLoanImp)BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.IncomeAndPayMoneyStoreUpload);
            // PayResult is one of the commands without a special case, so it gets the plain loan
            // API and script.
            var pay = (BusinessLoanImp)BusinessFactory.CreateBusinessLoan(TcpCmommandEnum.PayResult);
            Assert.Equal(RequestUrl.FinancePlusLoanDataApi, finance.ApiUrl);
            Assert.Equal("finance.sql", finance.GetScriptUrl(item));
            Assert.Equal("xdl.sql", store.GetScriptUrl(item));
            Assert.Equal(RequestUrl.LoanDataApi, pay.ApiUrl);
            Assert.Equal("loan.sql", pay.GetScriptUrl(item));
        }
    }
}
