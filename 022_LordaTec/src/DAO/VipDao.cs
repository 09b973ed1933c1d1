/*
 * Member queries for pricing. GetVip loads one member together with its class. The two limit
 * helpers count this month's retail sheets or quantities for a promotion and split off today's
 * share with a conditional aggregate in the same query. Limits come from the cached
 * BufferList.PromotionTable, which must be loaded for GetVipDayMonthRetailTimes to enforce them.
 * Dates use DateTime.Today (local midnight) and the first day of its month.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LordaTec.App_Code;
using LordaTec.CommonUtil;
using LordaTec.Model;

namespace LordaTec.DAO
{
    public class VipDao
    {
        /// <summary>
        /// 会员（储值余额与会员类别），无此会员时为null
        /// </summary>
        public Vip GetVip(string vipId)
        {
            // The left join keeps members without a class; their class columns come back NULL.
            string sql = @" select v.Id, v.Balance, v.VipClsId, c.PreferentialType from Vip v left join VipCls c on v.VipClsId = c.Id where v.Id = @VipId ";
            DataTable dt = DbHelper.ExecuteDataTable(sql, new SqlParameter[] { new SqlParameter("@VipId", vipId ?? string.Empty) });
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow r = dt.Rows[0];
            // VipClsMode is always created. For a member without a class, its Id and
            // PreferentialType are "".
            return new Vip { Id = r["Id"].VarToStr(), Balance = r["Balance"].VarToFloat(), VipClsMode = new VipCls { Id = r["VipClsId"].VarToStr(), PreferentialType = r["PreferentialType"].VarToStr() } };
        }

        /// <summary>
        /// 会员本日、本月参与该促销的次数（零售单数）是否仍在促销单的每日/每月限制次数内（限制为0表示不限）
        /// </summary>
        public bool GetVipDayMonthRetailTimes(string vipId, string sheetId, string branchId)
        {
            // If the cache is missing or the sheet isn't found, there is no limit to enforce, so
            // the member may join.
            DataRow sheet = BufferList.PromotionTable == null ? null : BufferList.PromotionTable.AsEnumerable().FirstOrDefault(a => a["Id"].VarToStr() == sheetId.VarToStr());
            if (sheet == null)
            {
                return true;
            }
            // Blank or non-numeric limits read as 0, which means unlimited.
            double dayLimit = sheet["VipJoinTimesPreDay"].VarToFloat();
            double monthLimit = sheet["VipJoinTimesPreMonth"].VarToFloat();

            DateTime today = DateTime.Today;
            // Counts distinct sheets, so a sheet with several lines of this promotion counts once.
            // For example, on the 15th, sheets from the 3rd and the 15th give DayTimes 1 and
            // MonthTimes 2. Only sheets at this branch are counted.
            string sql = @" select count(distinct case when r.OperDate >= @DayStart then r.Id end) DayTimes, count(distinct r.Id) MonthTimes
                            from RetailSheet r inner join RetailSheetDetail d on r.Id = d.SheetId
                            where r.VipId = @VipId and r.BranchId = @BranchId and d.PromotionSheetId = @PromotionSheetId and r.OperDate >= @MonthStart ";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@VipId", vipId ?? string.Empty),
                new SqlParameter("@BranchId", branchId ?? string.Empty),
                new SqlParameter("@PromotionSheetId", sheetId ?? string.Empty),
                new SqlParameter("@DayStart", today),
                new SqlParameter("@MonthStart", new DateTime(today.Year, today.Month, 1)) };

            DataTable dt = DbHelper.ExecuteDataTable(sql, parameters);
            double dayTimes = 0, monthTimes = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                dayTimes = dt.Rows[0]["DayTimes"].VarToFloat();
                monthTimes = dt.Rows[0]["MonthTimes"].VarToFloat();
            }

            // Reaching the limit already blocks: a dayLimit of 2 with a dayTimes of 2 returns
            // false. The day check runs before the month check, but either one alone can refuse.
            if (dayLimit > 0 && dayTimes >= dayLimit)
            {
                return false;
            }
            if (monthLimit > 0 && monthTimes >= monthLimit)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 会员本日、本月按该促销已购该商品的数量
        /// </summary>
        public void GetVipDayMonthRetailNum(string itemId, string barcode, string vipId, string sheetId, ref double dayNum, ref double monthNum)
        {
            DateTime today = DateTime.Today;
            // Sums line quantities for this item and barcode. isnull turns the sums into 0 when no
            // line matches. Unlike the times check, this query has no branch filter, so sheets
            // from every branch count.
            string sql = @" select isnull(sum(case when r.OperDate >= @DayStart then d.Quantity else 0 end),0) DayNum, isnull(sum(d.Quantity),0) MonthNum
                            from RetailSheet r inner join RetailSheetDetail d on r.Id = d.SheetId
                            where r.VipId = @VipId and d.PromotionSheetId = @PromotionSheetId and d.ItemId = @ItemId and d.Barcode = @Barcode and r.OperDate >= @MonthStart ";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@VipId", vipId ?? string.Empty),
                new SqlParameter("@PromotionSheetId", sheetId ?? string.Empty),
                new SqlParameter("@ItemId", (itemId ?? string.Empty).Trim()),
                new SqlParameter("@Barcode", (barcode ?? string.Empty).Trim()),
                new SqlParameter("@DayStart", today),
                new SqlParameter("@MonthStart", new DateTime(today.Year, today.Month, 1)) };

            DataTable dt = DbHelper.ExecuteDataTable(sql, parameters);
            // Both outputs are overwritten on every call, whatever values the caller passed in.
            dayNum = 0;
            monthNum = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                dayNum = dt.Rows[0]["DayNum"].VarToFloat();
                monthNum = dt.Rows[0]["MonthNum"].VarToFloat();
            }
        }
    }
}
