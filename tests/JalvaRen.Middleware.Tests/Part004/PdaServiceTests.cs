/*
 * Tests PDA REST operations through LocalCommonBLLDebug.Instance, parsing each returned stream as
 * JSON. Database reads go to a SqlServerStub that serves JSON files named after stored procedures.
 * The connection string is pointed at the stub's port. Product code, shop code, the push-error
 * counter and the promotion buffer are static, so each test that changes them restores them in
 * finally. The last test prices a basket directly with BusinessPromotionYS over a hand-built
 * promotion table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Business.Data.Imp;
using JalvaRen.Middleware.Business.PDA.Core;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Stubs;
using LordaTec.App_Code;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part004
{
    // The PDA REST operations as 021's PDAServiceImpl calls them (LocalCommonBLLDebug.Instance);
    // nothing here reaches SQL Server or the cloud.
    public class PdaServiceTests
    {
        /// <summary>
        /// Reads the whole stream and parses it as one JSON object; disposing the reader also
        /// closes the stream.
        /// </summary>
        private static JObject Read(Stream s)
        {
            using (var r = new StreamReader(s))
            {
                return JObject.Parse(r.ReadToEnd());
            }
        }

        [Fact]
        public void SignatureCheck_RejectsABadSigBeforeAnyLookup()
        {
            // A made-up signature must be refused before the table name is used.
            JObject r = Read(LocalCommonBLLDebug.Instance.GetRowVersion(new DownStampRequset { TableName = "bi_t_item_info", sig = "bad" }));

            Assert.False((bool)r["Success"]);
            Assert.Equal("签名错误", (string)r["Message"]);
            // "-1" tells the terminal the stamp was not read.
            Assert.Equal("-1", (string)r["Data"]);
        }

        [Fact]
        public void OperatorList_IsSentOnlyForASignedRequest()
        {
            // A random temp directory keeps runs apart; it holds the stub's JSON replies.
            string dir = Path.Combine(Path.GetTempPath(), "oper-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Both procedure names get the same rows, so the test holds whichever one the
            // operation calls.
            foreach (string proc in new[] { "pda_pr_get_operator", "dwt_pr_get_operator" })
                File.WriteAllText(Path.Combine(dir, proc + ".json"), "[{\"oper_id\":\"1001\",\"oper_pw\":\"x\"}]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                // The stub listens on the port it was given (0 lets it pick one), and the
                // connection string is aimed there until finally restores it.
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    JObject bad = Read(LocalCommonBLLDebug.Instance.GetSatOperatorList(new SatOperatorRequest { branch_no = "0002", sig = "bad" }));
                    Assert.Equal("签名错误", (string)bad["Message"]);
                    // A bad signature returns an empty Data array rather than the operator rows.
                    Assert.Empty(bad["Data"]);

                    var req = new SatOperatorRequest { branch_no = "0002" };
                    // The correct signature is computed from the request and set on it before the
                    // call.
                    req.sig = EncryptHelper.ValidateSig(req);
                    Assert.Equal("1001", (string)Read(LocalCommonBLLDebug.Instance.GetSatOperatorList(req))["Data"][0]["oper_id"]);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NewPromotion_IsRoutedByProduct_AndRefusedWhenTheBasketMayNotBePriced()
        {
            var model = SystemSetConfigHelper.Current.SystemSetModel;
            // The original product and shop codes are saved for restoring in finally.
            string code = model.Product.Code, shop = model.ShopInfo.ShopInfoSet.ShopCode;
            var req = new ItemPriceReq2 { branchno = "B2", itemlist = new List<CombinationReq5> { new CombinationReq5 { itemsubno = "690", count = 1 } } };
            try
            {
                // An unsupported product code is refused before anything else is checked.
                model.Product.Code = "99";
                Assert.Equal("erp商品类型不支持新促销", LocalCommonBLLDebug.Instance.GetNewPromotion(req).Message);

                // 云盛 (2/27): a middleware with no shop of its own may not price another branch's order.
                model.Product.Code = "2";
                model.ShopInfo.ShopInfoSet.ShopCode = null;
                var refused = LocalCommonBLLDebug.Instance.GetNewPromotion(req);
                Assert.False(refused.Success);
                Assert.Equal("请检查自助设备服务器地址与本地机构是否一致，或是归属关系", refused.Message);

                // Six failed order pushes in a row stop pricing whatever the product.
                SsPrInsertPosSaleReRemote.TotalPushOrderToErpErrorCount = 6;
                Assert.Equal("连续推单错误次数超过6次，请联系系统管理员处理", LocalCommonBLLDebug.Instance.GetNewPromotion(req).Message);
            }
            finally
            {
                SsPrInsertPosSaleReRemote.TotalPushOrderToErpErrorCount = 0;
                model.Product.Code = code;
                model.ShopInfo.ShopInfoSet.ShopCode = shop;
            }
        }

        [Fact]
        public void YsBasket_IsPricedByThePromotionEngine_WithALimitedPromotionSplittingTheLine()
        {
            // Every promotion column is a string column; only OperDate is added with the DateTime
            // type.
            string[] columns = { "Id", "PromotionModel", "PromotionFun", "PromotionFlag", "VipClsId", "ItemId", "Barcode",
                "ThresholdQty", "PromotionDest", "Discount", "PromotionPrice", "VipDiscountFlag", "VipJoinTimesPreDay", "VipJoinTimesPreMonth",
                "StartTime", "EndTime", "E_BrandId", "E_ItemClsId", "E_ItemSupId", "limitQty", "OverAlllimitQty", "ActualQty",
                "ApportionPrice", "Integral", "ShresholdAmt", "PromotionAmtFlag" };
            var dt = new DataTable();
            foreach (string c in columns) dt.Columns.Add(c);
            dt.Columns.Add("OperDate", typeof(DateTime));
            // Special price 8 for any quantity, and a single-item promotion at 6 for at most 2.
            foreach (var p in new[] { new { id = "PC1", model = "1", fun = "2", price = "8", limit = "0" }, new { id = "PS1", model = "2", fun = "6", price = "6", limit = "2" } })
            {
                DataRow r = dt.NewRow();
                // Each column is first filled with "0", so no field is DBNull before the specific
                // values are set.
                foreach (string c in columns) r[c] = "0";
                r["Id"] = p.id; r["PromotionModel"] = p.model; r["PromotionFun"] = p.fun; r["VipClsId"] = ""; r["ItemId"] = "I1"; r["Barcode"] = "690";
                r["PromotionPrice"] = p.price; r["Discount"] = "1"; r["limitQty"] = p.limit; r["E_BrandId"] = ""; r["E_ItemClsId"] = "none"; r["E_ItemSupId"] = "none";
                // The promotion runs from 00:00 to 23:59 and OperDate is now, so it is active
                // while the test runs.
                r["StartTime"] = "00:00"; r["EndTime"] = "23:59"; r["OperDate"] = DateTime.Now;
                dt.Rows.Add(r);
            }
            // The engine reads promotions from this static buffer; outside items are cleared so
            // none are excluded.
            BufferList.PromotionTable = dt;
            BufferList.PromotionOutsideItem = null;

            var item = new Item { item_no = "I1", item_subno = "690", source_price = 10m, sale_qty = 5m };
            // Five units at a source price of 10.
            var resp = new BusinessPromotionYS().GetItemPrice(new List<Item> { item }, "B1", null);

            Assert.True(resp.IsOk);
            Item line = resp.data.ItemList.Single();
            Assert.Equal(36m, line.subtotal);          // 2 x 6 + 3 x 8
            // 36 / 5 = 7.2 per unit.
            Assert.Equal(7.2m, line.sale_price);
            // The ids of both promotions used, the limited one first.
            Assert.Equal("PS1,PC1", line.spec_flowid);
            // 5 × 10 = 50 before promotions; reduction 50 − 36 = 14.
            Assert.Equal(50m, resp.data.SourceAmt);
            Assert.Equal(14m, resp.data.ReduceAmt);
        }
    }
}
