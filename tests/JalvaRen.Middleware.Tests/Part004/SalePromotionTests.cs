/*
 * Tests one scanned item's promotion lookup and basket bundle pricing against SqlServerStub. Each
 * database test writes JSON table files into a random temp directory and starts the stub on it. It
 * points the shared connection string at the stub, restores the string in finally, and deletes the
 * directory after the stub is disposed. The last two tests need no database: they call the N-fold
 * count helper and the fresh-goods grouping helper directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.CalcPromotionBuyMap;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Combination;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.GroupGood;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.MerchandiseInfo.Fresh;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.NFoldSpecialPrice;
using JalvaRen.Middleware.Business.PDA.Remote.SalePromotion.Single;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.SalePromotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;
using JalvaRen.Middleware.Stubs;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part004
{
    // The promotion lookup of one scanned item against the SQL Server stand-in (stubs/SqlServerStub.cs),
    // which answers each SELECT with the rows of its first FROM table.
    public class SalePromotionTests
    {
        // Item 690 (regular price 12.5) at branch id 7, with the given pos_t_spec_price_new rows.
        private static void WriteMilkTables(string dir, string specPriceRows)
        {
            File.WriteAllText(Path.Combine(dir, "bi_v_item_subno.json"), "[{\"item_id\":101,\"item_subno\":\"690\",\"item_no\":\"690\",\"item_name\":\"Milk\",\"unit_no\":\"box\",\"in_price\":5.5}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_info.json"), "[{\"item_subno\":\"690\",\"sx_flag\":\"\",\"sx_type\":false,\"lifecycle_flag\":\"2\",\"min_saleprice\":0.5,\"use_flag\":\"1\",\"enable_possale\":true,\"custgiving_flag\":\"0\"}]");
            // The stub returns this row for any branch lookup, so every branch_no resolves to id
            // 7.
            File.WriteAllText(Path.Combine(dir, "bi_t_branch_info.json"), "[{\"branch_id\":7}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_sup.json"), "[{\"CtrlPriceFlag\":\"10\"}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_i.json"), "[{\"Price\":12.5}]");
            File.WriteAllText(Path.Combine(dir, "pos_t_spec_price_new.json"), specPriceRows);
            // Empty tables mean no VIP, no extra unit and no system settings rows.
            foreach (string empty in new[] { "pos_t_vip_info", "bi_t_item_unit", "sys_t_system" })
                File.WriteAllText(Path.Combine(dir, empty + ".json"), "[]");
        }

        [Fact]
        public void DMPromotion_IsLookedUpByTheBranchIdOfTheBranchNo()
        {
            string dir = Path.Combine(Path.GetTempPath(), "i31-dm-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            WriteMilkTables(dir, "[{\"new_saleprice\":9.9,\"spec_flag\":\"AA\",\"flow_id\":\"88\"}]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    // The flag "AA" chooses the request type; then branch, barcode, count and an
                    // empty VIP number are set.
                    var req = BasePromotionReqItem.Create("AA");
                    req.BranchNo = "0002"; req.ItemSubNo = "690"; req.Count = 1; req.VipNo = "";
                    AbsMerchandise item = AbsMerchandise.Create(req);

                    // Branch no "0002" resolves to id 7 through the bi_t_branch_info row.
                    Assert.Equal("7", item.BranchId);
                    Assert.Equal("AA", item.SpecFlag);
                    Assert.Equal(9.9m, item.SpecPrice);
                    // The rule's branch_id column is compared with the id, not with a branch_no.
                    string lookup = stub.Log.Single(l => l.Contains("from pos_t_spec_price_new"));
                    Assert.Contains("branch_id=@branch_id", lookup);
                    // The id is sent as a varchar parameter with the value '7'.
                    Assert.Contains("@branch_id varchar in = '7'", lookup);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BundlePrice_TellsWhichBasketLinesItRejected()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bundle-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "bi_v_item_subno.json"), "[{\"item_id\":101,\"item_subno\":\"690\",\"item_no\":\"690\",\"item_name\":\"Milk\",\"unit_no\":\"box\",\"in_price\":5.5}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_info.json"), "[{\"item_subno\":\"690\",\"sx_flag\":\"\",\"sx_type\":false,\"lifecycle_flag\":\"2\",\"min_saleprice\":0.5,\"use_flag\":\"1\",\"enable_possale\":true,\"custgiving_flag\":\"0\"}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_branch_info.json"), "[{\"branch_id\":7}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_sup.json"), "[{\"CtrlPriceFlag\":\"10\"}]");
            File.WriteAllText(Path.Combine(dir, "bi_t_item_i.json"), "[{\"Price\":12.5}]");
            // One bundle: a box of 690 for 8.
            File.WriteAllText(Path.Combine(dir, "pos_t_spec_price_new.json"), "[{\"voucher_no\":\"V1\",\"gn\":1,\"item_subno\":\"690\",\"buy_qty\":1,\"new_saleprice\":8,\"spec_flag\":\"AG\",\"flow_id\":\"1\"}]");
            foreach (string empty in new[] { "pos_t_vip_info", "bi_t_item_unit", "sys_t_system" })
                File.WriteAllText(Path.Combine(dir, empty + ".json"), "[]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    // Two lines: 2 boxes of 690, and barcode 6901 with a count of 0.
                    var resp = new CombinationPromotion().GetPrice(new List<CombinationReq>
                    {
                        new CombinationReq { branchno = "0002", itemsubno = "690", count = 2, vipno = "" },
                        new CombinationReq { branchno = "0002", itemsubno = "6901", count = 0, vipno = "" }
                    });

                    // 2 × 8 = 16; the rejected line adds nothing to the total.
                    Assert.Equal(16m, resp.TotalAmt);
                    ErrorItem rejected = Assert.Single(resp.ErrorItemList);
                    Assert.Equal("6901", rejected.ItemSubNo);
                    // The zero count is the reason reported for 6901.
                    Assert.Equal("普通商品数量不能为空", rejected.Msg);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BuyMap_APromotionWithoutBuyLimits_CoversTheWholeCount()
        {
            string dir = Path.Combine(Path.GetTempPath(), "buymap-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // A DM price with neither a per-purchase nor a total limit (buy_qty 5 keeps the N-fold rule out of 2 items).
            WriteMilkTables(dir, "[{\"new_saleprice\":9.9,\"spec_flag\":\"AA\",\"flow_id\":\"88\",\"onebuy_qty\":0,\"total_buyqty\":0,\"buy_qty\":5}]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    // Buy map for 2 units of 690 at branch 0002.
                    List<PromotionBuyMap> map = GeneralPromotionBuyMapHelper.Create().GetBuyMapList(new CombinationReq { branchno = "0002", itemsubno = "690", count = 2, vipno = "" });

                    PromotionBuyMap buy = Assert.Single(map);
                    Assert.Equal("AA", buy.PromotionType);
                    // With no limits the whole count of 2 goes to the one DM promotion at 9.9.
                    Assert.Equal(2m, buy.BuyCount);
                    Assert.Equal(9.9m, buy.SalePrice);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BundlePrice_ReportsAnItemItCannotResolve()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bundle-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // No product for the barcode.
            foreach (string empty in new[] { "bi_v_item_subno", "bi_t_item_info", "bi_t_branch_info", "pos_t_vip_info", "bi_t_item_unit", "sys_t_system" })
                File.WriteAllText(Path.Combine(dir, empty + ".json"), "[]");
            string conn = SystemCacheHelper.Current.ConnectionString;
            using (var stub = new SqlServerStub(0, dir))
            {
                SystemCacheHelper.Current.ConnectionString = "Data Source=127.0.0.1," + stub.Port + ";Initial Catalog=shopdb;User ID=sa;Password=x;Connect Timeout=3";
                try
                {
                    var promotion = new CombinationPromotion();
                    // The unresolved item is queued directly, so even an empty basket makes
                    // GetPrice process it.
                    promotion.NoFreshMerchandiseListReq.Add(new CombinationReq { branchno = "0002", itemsubno = "77", count = 1, vipno = "" });

                    // The call throws; the asserts below check the state it leaves behind.
                    Assert.ThrowsAny<System.Exception>(() => promotion.GetPrice(new List<CombinationReq>()));

                    ErrorItem error = Assert.Single(promotion.ErrorItemList);
                    Assert.Equal("77", error.ItemSubNo);
                    // The queued request list is emptied even though the call failed.
                    Assert.Empty(promotion.NoFreshMerchandiseListReq);
                }
                finally
                {
                    SystemCacheHelper.Current.ConnectionString = conn;
                }
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void NFoldCount_OfABundleLeftover_CountsFractionalBuyQuantities()
        {
            // Weighed goods: 3 kg in the basket, 1 kg left over by the bundles, the rule sells by 0.5 kg.
            var helper = new NFoldSpecialBuyMapGeneralCombHelper { RemainCount = 1 };

            // The 1 kg leftover over a 0.5 kg buy_qty gives 1 / 0.5 = 2 folds, not the 6 the
            // basket total of 3 would give.
            Assert.Equal(2, helper.GetCount(3m, new PosTspecPriceNew1 { buy_qty = 0.5m }));
        }

        [Fact]
        public void Fresh18PCN_AddsEveryLabelToTheTotalOfItsKind()
        {
            // Two labels of 0.5 kg at 20, then one label under special price flag AA.
            var plain = new FreshMerchandise18 { ResQty = 0.5m, ResPrice = 20m, ResAmt = 10m };
            // Two labels of 10 each give 20 in the non-special total.
            Assert.Equal(20m, Fresh18PCNGroupNHelper.Create().GetGruopedSingleProductResp(plain, new CombinationReq { count = 2 }).NoSpecialTotalAmt);
            var special = new FreshMerchandise18 { ResQty = 0.5m, ResPrice = 20m, ResAmt = 10m, SpecFlag = "AA" };
            SingleProductResp resp = Fresh18PCNGroupNHelper.Create().GetGruopedSingleProductResp(special, new CombinationReq { count = 1 });
            // One label under flag AA puts its 10 in the special total and leaves the non-special
            // total at 0.
            Assert.Equal(10m, resp.SpecialTotalAmt);
            Assert.Equal(0m, resp.NoSpecialTotalAmt);
        }
    }
}
