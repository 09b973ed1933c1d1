/*
 * Reads a member's contract price for one item from VipContractPrice through DbHelper.GetScalar
 * and converts the result with BaseUtil.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LordaTec.CommonUtil;
using LordaTec.Model;

namespace LordaTec.DAO
{
    public class ItemDAO
    {
        /// <summary>
        /// 会员协议价：本机构的设置优先，其次是不分机构的设置；无会员或无协议价时为0
        /// </summary>
        public double GetVIPPrice(string BranchId, Vip vip, Item itemObj, bool openYs)
        {
            // No query is run when the member, the member's Id or the item is missing.
            if (vip == null || BaseUtil.VarToStr(vip.Id) == "" || itemObj == null)
            {
                return 0;
            }

            // Rows with an empty BranchId apply to every branch, and the ORDER BY puts an exact
            // branch match first. For example, a price of 9.5 for this branch and 10 for a blank
            // branch gives 9.5.
            string sql = @" select top 1 Price from VipContractPrice
                            where VipId = @VipId and ItemId = @ItemId and Barcode = @Barcode
                            and (BranchId = @BranchId or isnull(BranchId,'') = '')
                            order by case when BranchId = @BranchId then 0 else 1 end ";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@VipId", vip.Id),
                new SqlParameter("@ItemId", (itemObj.Id ?? string.Empty).Trim()),
                new SqlParameter("@Barcode", (itemObj.BarCode ?? string.Empty).Trim()),
                new SqlParameter("@BranchId", BranchId ?? string.Empty) };

            // No row gives null and a NULL price gives DBNull; VarToFloat turns both into 0.
            return BaseUtil.VarToFloat(DbHelper.GetScalar(sql, parameters));
        }
    }
}
