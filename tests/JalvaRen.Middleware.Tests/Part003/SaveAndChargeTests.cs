/*
 * Drives CommonBLL and VipInfoBI over a real SQL Server connection to SqlServerStub. The stub
 * answers a table or procedure from the JSON file of that name in a per-instance temporary folder
 * and records each statement in its Log. The constructor starts the stub with port 0 and builds
 * the connection string from the Port it reports. Dispose restores the saved connection string and
 * model, then stops the stub and deletes the folder. Each test writes the files it needs through
 * Data, then checks the result or the logged SQL.
 */
using System;
using System.IO;
using JalvaRen.Middleware.Business.MerchantAssistant;
using JalvaRen.Middleware.Business.MerchantAssistant.VipInfo;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Stubs;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part003
{
    /// <summary>
    /// Sheet saves, member charges and new members against the SQL Server stand-in.
    /// </summary>
    [Collection("Part008 shared state")]
    public class SaveAndChargeTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path keeps repeated or parallel runs from reading each
        /// other's data files.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "p003-save-" + Path.GetRandomFileName());
        private readonly SqlServerStub _sql;
        private readonly SystemSetConfigModel _savedModel = SystemSetConfigHelper.Current.SystemSetModel;
        private readonly string _savedConn = SystemCacheHelper.Current.ConnectionString;

        public SaveAndChargeTests()
        {
            Directory.CreateDirectory(_dir);
            _sql = new SqlServerStub(0, _dir);
            SystemSetConfigHelper.Current.SystemSetModel = new SystemSetConfigModel();
            // Connect Timeout=3 makes a connection that cannot reach the stub fail within a few
            // seconds instead of stalling the test.
            SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + _sql.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
        }

        public void Dispose()
        {
            SystemCacheHelper.Current.ConnectionString = _savedConn;
            SystemSetConfigHelper.Current.SystemSetModel = _savedModel;
            _sql.Dispose();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Writes the answer SqlServerStub gives for the table or procedure called name. Leaving a
        /// name without a file is how a test makes the step that uses it fail.
        /// </summary>
        private void Data(string name, string json)
        {
            File.WriteAllText(Path.Combine(_dir, name + ".json"), json);
        }

        [Fact]
        public void A_charged_order_whose_sale_is_not_written_keeps_a_failed_result_for_its_sheet()
        {
            // An empty result means no earlier outcome is stored for this sheet, so the charge
            // step is allowed to run.
            Data("ma_t_order_result", "[]");
            // The charge insert reports one affected row, so it succeeds and the failure comes
            // from the sale step that follows it.
            Data("ma_pr_insert_vip_cost", "{\"rowsAffected\":1}");
            // no ma_pr_insert_pos_sale_re: the order step fails after the charge
            string sheetNo = "SS" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var req = new MaPrVipCostAndPayReq();
            req.MaPrInsertVipCostModel = new MaPrInsertVipCostReq { CardNo = "V01", OrderNo = sheetNo, PayAmt = 5 };
            req.MaPrInsertPosSaleModel.SalesMaster = new MaTSalessMasterReq { SheetNo = sheetNo, VipNo = "V01" };

            var result = CommonBLL.Instance.InserOrderAndCost(req);

            Assert.False(result.Success);
            // a retry of the sheet reads this row and does not charge the member again
            Assert.Contains(_sql.Log, l => l.Contains("INSERT INTO [ma_t_order_result]") && l.Contains("'" + sheetNo + "'") && l.Contains("@ret varchar in = '0'"));
        }

        [Fact]
        public void A_second_save_of_the_same_receiving_note_within_3_seconds_is_refused()
        {
            Data("ma_t_receiving_note_master", "[]");
            Data("ma_pr_insert_receiving_note", "[{\"SheetNo\":\"RN0001\"}]");
            // The same request, with its unique sheet number, is saved twice back to back, so the
            // second call falls inside the three-second window.
            var req = new MaPrInsertReceivingNoteReq { Master = new MaTReceivingNoteMasterReq { SheetNo = "RN" + Guid.NewGuid().ToString("N") } };

            // The first result is not checked; only the refusal of the repeat matters here.
            CommonBLL.Instance.MaPrInsertReceivingNote(req);
            var again = CommonBLL.Instance.MaPrInsertReceivingNote(req);

            Assert.Equal("3s内不能重复保存", again.Message);
        }

        [Fact]
        public void A_new_member_of_product_18_is_the_row_of_the_second_table()
        {
            // With code "18", InsertVipInfo takes the member from the second result set. The
            // resultsets array gives the procedure two sets, and the first holds only Ret.
            SystemSetConfigHelper.Current.SystemSetModel.Product.Code = "18";
            Data("ma_pr_insert_vip_info", "{\"resultsets\":[[{\"Ret\":\"1\"}],[{\"CardId\":\"C18\",\"VipName\":\"Ann\"}]]}");

            var result = new VipInfoBI().InsertVipInfo(new InsertVipInfoReq { CardId = "C18", VipName = "Ann" });

            Assert.True(result.Success);
            // Data is a JObject, so the field of the returned row is read by name and cast back to
            // a string.
            Assert.Equal("C18", (string)((JObject)result.Data)["CardId"]);
        }
    }
}
