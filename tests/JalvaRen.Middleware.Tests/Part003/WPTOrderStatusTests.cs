/*
 * Checks that WPTLocalBI.UpdateWPTOrderStatus, under product code "18", reports success and calls
 * the local order-status procedure for the requested sheet. SqlServerStub serves the order master
 * row and the procedure's answer from JSON files in a temporary folder. CloudApiStub listens on
 * port 18732, and RequestUrl.WPT is pointed there. The three global values the test changes are
 * saved first and restored in the finally block before either stub is disposed.
 */
using System.IO;
using JalvaRen.Middleware.Business.MerchantAssistant.WPT;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// merchantassistant2/UpdateWPTOrderStatus as 021 calls it (WPTLocalBI), with the cloud stand-in on the
    /// platform's order address (RequestUrl.WPT) and the SQL Server stand-in as the local store.
    /// </summary>
    [Collection("Part008 shared state")]
    public class WPTOrderStatusTests
    {
        [Fact]
        public void An_accepted_change_is_saved_locally_and_answers_success()
        {
            string dir = Path.Combine(Path.GetTempPath(), "i35-wpt-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Row W1 is the sheet the request names; the second file gives the status procedure an
            // answer to return.
            File.WriteAllText(Path.Combine(dir, "meltadex_t_order_master.json"), "[{\"Sheet_No\":\"W1\"}]");
            File.WriteAllText(Path.Combine(dir, "ma_meltadex_Pr_set_orderstatus.json"), "{}");
            SystemSetConfigModel model = SystemSetConfigHelper.Current.SystemSetModel;
            string conn = SystemCacheHelper.Current.ConnectionString, wpt = RequestUrl.WPT;
            using (var sql = new SqlServerStub(0, dir))
            using (new CloudApiStub(new[] { 18732 }, null, null))
            {
                try
                {
                    // The {0} slot of the address format is kept for the caller to fill in; only
                    // the host and port now point at the local CloudApiStub.
                    RequestUrl.WPT = "http://127.0.0.1:18732/api/mall/Order/{0}";
                    SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
                    SystemSetConfigHelper.Current.SystemSetModel.Product.Code = "18";
                    SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";

                    var r = WPTLocalBI.Instance.UpdateWPTOrderStatus(new UpdateWPTOrderStatusReq { CustId = 1, SheetNo = "W1", Status = "1", OperId = "1001", BranchNo = "0001" });

                    // Passing r.Message makes a failed assertion show the business layer's own
                    // message.
                    Assert.True(r.Success, r.Message);
                    Assert.Contains(sql.Log, l => l.Contains("exec ma_meltadex_Pr_set_orderstatus") && l.Contains("'W1'"));
                }
                finally
                {
                    SystemSetConfigHelper.Current.SystemSetModel = model;
                    SystemCacheHelper.Current.ConnectionString = conn;
                    RequestUrl.WPT = wpt;
                }
            }
            // The folder is removed only after both using blocks have disposed the stubs that read
            // from it.
            Directory.Delete(dir, true);
        }
    }
}
