/*
 * Runs CommonBLL.MaPrApprovePurchaseOrder against a SQL Server stub and a cloud API stub, then
 * checks both the approval procedure call and the supplier notice POST. The SQL stub answers the
 * procedure from a JSON file in a temp directory, and the cloud stub writes the requests it
 * receives to cloud.log. The shared SystemSetModel, the connection string and
 * RequestUrl._merchantassistantUrl are overwritten for the call and restored in finally. The class
 * is in the "Part008 shared state" collection, so xUnit doesn't run it in parallel with other
 * classes in that collection.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// Approving a purchase order with a supplier and branch name runs the approval procedure
    /// (SQL Server stand-in) and pushes the supplier notice to the cloud host (cloud stand-in).
    /// </summary>
    [Collection("Part008 shared state")]
    public class ApprovePurchaseOrderTests
    {
        [Fact]
        public void The_supplier_notice_goes_to_TryMessagePush_on_the_host()
        {
            string dir = Path.Combine(Path.GetTempPath(), "i35-po-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "ma_pr_approve_purchase_order.json"), "{\"rowsAffected\":1}");
            string cloudLog = Path.Combine(dir, "cloud.log");
            // Binding port 0 and stopping at once gives a free port for the cloud stub, which then
            // serves as the merchant assistant host.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            SystemSetConfigModel savedModel = SystemSetConfigHelper.Current.SystemSetModel;
            string savedConn = SystemCacheHelper.Current.ConnectionString, savedHost = RequestUrl._merchantassistantUrl;
            using (var sql = new SqlServerStub(0, dir))
            using (new CloudApiStub(new[] { port }, null, cloudLog))
            {
                SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + sql.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                RequestUrl._merchantassistantUrl = "http://127.0.0.1:" + port;
                try
                {
                    // The sheet number PO0001 reaches the procedure call, and the supplier number
                    // S01 reaches the notice body.
                    var result = CommonBLL.Instance.MaPrApprovePurchaseOrder(new MaPrApprovePurchaseOrderReq { OperId = "1001", SheetNo = "PO0001", SupNo = "S01", BranchName = "East", BranchId = "07" });
                    Assert.True(result.Success);
                    Assert.Contains(sql.Log, l => l.Contains("ma_pr_approve_purchase_order") && l.Contains("'PO0001'"));
                    // the push runs on a worker thread
                    string log = "";
                    // Polls up to 50 times with 100 ms sleeps, about five seconds, until the push
                    // shows up in the log.
                    for (int i = 0; i < 50 && !log.Contains("TryMessagePush"); i++)
                    {
                        Thread.Sleep(100);
                        // FileShare.ReadWrite lets the log be read while the stub may still hold
                        // it open, and OpenOrCreate avoids an error before the first request
                        // creates the file.
                        using (var reader = new StreamReader(new FileStream(cloudLog, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite)))
                            log = reader.ReadToEnd();
                    }
                    // The request line shows the POST path on the host, and the body carries the
                    // supplier as SupCode.
                    Assert.Contains(" POST /api/MerchantAssistantApi/MPYouCai/TryMessagePush ", log);
                    Assert.Contains("\"SupCode\":\"S01\"", log);
                }
                finally
                {
                    RequestUrl._merchantassistantUrl = savedHost;
                    SystemCacheHelper.Current.ConnectionString = savedConn;
                    SystemSetConfigHelper.Current.SystemSetModel = savedModel;
                }
            }
            // The directory is removed only after both stubs have been disposed.
            Directory.Delete(dir, true);
        }
    }
}
