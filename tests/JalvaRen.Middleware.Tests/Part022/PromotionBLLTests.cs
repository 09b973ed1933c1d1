/*
 * Exercises PromotionBLL pricing rules by filling the static promotion cache with in-memory rows
 * and asking GetItemPricebyPromotion or CombinationFavorable for an answer. NewTable builds the
 * table, installs it as BufferList.PromotionTable and clears the excluded-item table. Add appends
 * one row whose columns all default to "0", with a whole-day time window. NewItem makes a line of
 * item I1, barcode 690, at retail price 10. Because the cache is static, each test calls NewTable
 * first so rows from an earlier test do not carry over.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LordaTec.App_Code;
using LordaTec.BLL;
using LordaTec.Model;
using Xunit;

namespace JalvaRen.Middleware.Tests.Part022
{
    // Promotion rows reach the engine through its own cache, BufferList.PromotionTable (and
    // BufferList.SysSettingDt / PromotionOutsideItem); nothing here needs SQL Server.
    public class PromotionBLLTests
    {
        /// <summary>
        /// Every column here is untyped, so Add can set each one to the string "0" before
        /// overriding; the names must match what the engine reads from the cache.
        /// </summary>
        static readonly string[] Columns = { "Id", "PromotionModel", "PromotionFun", "PromotionFlag", "VipClsId", "ItemId", "Barcode",
            "ThresholdQty", "PromotionDest", "Discount", "PromotionPrice", "VipDiscountFlag", "VipJoinTimesPreDay", "VipJoinTimesPreMonth",
            "StartTime", "EndTime", "E_BrandId", "E_ItemClsId", "E_ItemSupId", "limitQty", "OverAlllimitQty", "ActualQty",
            "ApportionPrice", "Integral", "ShresholdAmt", "PromotionAmtFlag" };

        static DataTable NewTable()
        {
            DataTable dt = new DataTable();
            foreach (string c in Columns) dt.Columns.Add(c);
            // OperDate is the only DateTime column; Add's daysAgo sets it, and the expected
            // newest-first order in the last test follows those ages.
            dt.Columns.Add("OperDate", typeof(DateTime));
            BufferList.PromotionTable = dt;
            // Reset to null so an exclusion table left by the brand-discount test cannot block
            // promotions in later tests.
            BufferList.PromotionOutsideItem = null;
            return dt;
        }

        static void Add(DataTable dt, string id, string model, string fun, string flag = "0", string cls = "", string price = "0",
            int daysAgo = 0, string discount = "1", string limitQty = "0", string brand = "")
        {
            DataRow r = dt.NewRow();
            // Defaulting to "0" leaves thresholds, limits and amounts at zero unless a test sets
            // them; the 00:00 to 23:59 window keeps the row active through the day.
            foreach (string c in Columns) r[c] = "0";
            r["Id"] = id; r["PromotionModel"] = model; r["PromotionFun"] = fun; r["PromotionFlag"] = flag; r["VipClsId"] = cls;
            r["ItemId"] = "I1"; r["Barcode"] = "690"; r["PromotionPrice"] = price; r["Discount"] = discount; r["limitQty"] = limitQty;
            r["E_BrandId"] = brand; r["E_ItemClsId"] = "none"; r["E_ItemSupId"] = "none"; r["StartTime"] = "00:00"; r["EndTime"] = "23:59";
            r["OperDate"] = DateTime.Now.AddDays(-daysAgo);
            dt.Rows.Add(r);
        }

        static Item NewItem(double qty) => new Item { Id = "I1", BarCode = "690", RetailPrice = 10, ItemQty = qty, ValuationFlag = "1",
            ItemBrandId = "BR", ItemClsId = "0102", ItemSupId = "S9", POSDiscountFlag = "1" };

        [Fact]
        public void SpecialPrice_AndSingleItemPromotionLimitedQuantity_SplitTheLine()
        {
            DataTable dt = NewTable();
            // Model 1 with function 2 is a special price of 8; with no limit, all 5 units are
            // priced at 8 in one line.
            Add(dt, "PC1", "1", "2", price: "8");
            List<ItemrecordModel> only = new PromotionBLL().GetItemPricebyPromotion("B1", null, NewItem(5), false);
            Assert.Single(only);
            Assert.Equal(8, only[0].ItemPrice);
            Assert.Equal("PC1", only[0].PromotionSheetId);

            // PS1 sells at 6 up to limitQty 2, so the 5 units split into 2 at 6 under PS1 and the
            // remaining 3 at 8 under PC1, with the limited row listed first.
            Add(dt, "PS1", "2", "6", price: "6", limitQty: "2");
            List<ItemrecordModel> split = new PromotionBLL().GetItemPricebyPromotion("B1", null, NewItem(5), false);
            Assert.Equal(2, split.Count);
            Assert.Equal(new[] { 6d, 8d }, split.Select(s => s.ItemPrice));
            Assert.Equal(new[] { 2d, 3d }, split.Select(s => s.ItemQuantity));
            Assert.Equal(new[] { "PS1", "PC1" }, split.Select(s => s.PromotionSheetId));
        }

        [Fact]
        public void SpecialPrice_NeedsThresholdQuantity()
        {
            DataTable dt = NewTable();
            Add(dt, "PC1", "1", "2", price: "8");
            // A threshold of 3 against a quantity of 2 keeps the special price from applying, so
            // retail 10 stays and no sheet id is set.
            dt.Rows[0]["ThresholdQty"] = "3";
            ItemrecordModel r = new PromotionBLL().GetItemPricebyPromotion("B1", null, NewItem(2), false).Single();
            Assert.Equal(10, r.ItemPrice);
            Assert.True(string.IsNullOrEmpty(r.PromotionSheetId));
        }

        [Fact]
        public void MemberClassLimit_PicksTheRowForTheMembersClass()
        {
            DataTable dt = NewTable();
            // PCG (flag 2) names the single class G, while PCS (flag 1) holds the comma-wrapped
            // list ,S,T,. Class T gets PCS at 6 and G gets PCG at 7; class X or no member falls
            // back to 10.
            Add(dt, "PCG", "1", "2", flag: "2", cls: "G", price: "7", daysAgo: 2);
            Add(dt, "PCS", "1", "2", flag: "1", cls: ",S,T,", price: "6", daysAgo: 1);
            // Balance below Retail_Balance_Min drops the contract price, so no price is read from the database.
            BufferList.SysSettingDt = new List<SysSetting> {
                new SysSetting { Id = "Retail_Balance_NoDiscount", Value = "1" }, new SysSetting { Id = "Retail_Balance_Min", Value = "100" } };
            // Each call builds a fresh member with balance 5, below the minimum of 100, and
            // PreferentialType "0". A null class argument passes no member at all.
            Func<string, ItemrecordModel> price = cls => new PromotionBLL().GetItemPricebyPromotion("B1",
                cls == null ? null : new Vip { Id = "V1", Balance = 5, VipClsMode = new VipCls { Id = cls, PreferentialType = "0" } }, NewItem(1), false).Single();

            Assert.Equal("PCG", price("G").PromotionSheetId);
            Assert.Equal(7, price("G").ItemPrice);
            Assert.Equal("PCS", price("T").PromotionSheetId);
            Assert.Equal(6, price("T").ItemPrice);
            Assert.Equal(10, price("X").ItemPrice);
            Assert.Equal(10, price(null).ItemPrice);
        }

        [Fact]
        public void MemberWithoutClass_KeepsTheSpecialPriceWithMemberDiscountFlag()
        {
            DataTable dt = NewTable();
            Add(dt, "PC1", "1", "2", price: "8");
            // VipDiscountFlag 1, combined with a member whose class is unset, still yields the
            // special price 8.
            dt.Rows[0]["VipDiscountFlag"] = "1";
            BufferList.SysSettingDt = new List<SysSetting> {
                new SysSetting { Id = "Retail_Balance_NoDiscount", Value = "1" }, new SysSetting { Id = "Retail_Balance_Min", Value = "100" } };
            ItemrecordModel r = new PromotionBLL().GetItemPricebyPromotion("B1", new Vip { Id = "V1", Balance = 5 }, NewItem(1), false).Single();
            Assert.Equal(8, r.ItemPrice);
            Assert.Equal("PC1", r.PromotionSheetId);
        }

        [Fact]
        public void BrandDiscount_SkipsItemsExcludedFromTheSheet()
        {
            DataTable dt = NewTable();
            // Discount 0.9 on brand BR matches the item's ItemBrandId, giving 10 × 0.9 = 9. The
            // assertion compares to six decimal places to absorb floating-point rounding.
            Add(dt, "PL1", "1", "3", discount: "0.9", brand: "BR");
            DataTable outside = new DataTable();
            outside.Columns.Add("SheetId"); outside.Columns.Add("ItemId"); outside.Columns.Add("Barcode");
            // The exclusion table starts empty, so PL1 applies; adding the row PL1/I1/690 then
            // excludes the item and the price returns to 10.
            BufferList.PromotionOutsideItem = outside;
            ItemrecordModel r = new PromotionBLL().GetItemPricebyPromotion("B1", null, NewItem(1), false).Single();
            Assert.Equal(9, r.ItemPrice, 6);
            Assert.Equal("PL1", r.PromotionSheetId);

            outside.Rows.Add("PL1", "I1", "690");
            r = new PromotionBLL().GetItemPricebyPromotion("B1", null, NewItem(1), false).Single();
            Assert.Equal(10, r.ItemPrice);
            Assert.True(string.IsNullOrEmpty(r.PromotionSheetId));
        }

        [Fact]
        public void CombinationOffer_ListsOffersValidForTheMemberNewestFirst()
        {
            DataTable dt = NewTable();
            // C0 carries flag 0, CG and CS are limited to classes G and S, and X has model 1 and
            // is left out. A class G member gets CG (1 day old) and then C0 (3 days old), while no
            // member gets only C0.
            Add(dt, "C0", "2", "8", daysAgo: 3);
            Add(dt, "CG", "2", "8", flag: "2", cls: "G", daysAgo: 1);
            Add(dt, "CS", "2", "8", flag: "2", cls: "S", daysAgo: 0);
            Add(dt, "X", "1", "8");
            Vip g = new Vip { Id = "V1", VipClsMode = new VipCls { Id = "G" } };

            Assert.Equal(new[] { "CG", "C0" }, new PromotionBLL().CombinationFavorable("B1", g).Rows.Cast<DataRow>().Select(a => a["Id"].ToString()));
            Assert.Equal(new[] { "C0" }, new PromotionBLL().CombinationFavorable("B1", null).Rows.Cast<DataRow>().Select(a => a["Id"].ToString()));
        }
    }
}
