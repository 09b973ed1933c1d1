/*
 * Promotion lookups. Two methods load whole tables for the BufferList caches, and IsInOutsideItems
 * checks the cached outside-item table before falling back to a counting query. getNewDiscount
 * reads the member-class discount using a prefix match on the item class. All queries go through
 * DbHelper, and their results are converted by BaseUtil.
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
    public class PromotionDao
    {
        /// <summary>
        /// 当前促销（每促销单商品一行，列为 PromotionBLL 所读），供 BufferList.PromotionTable 缓存
        /// </summary>
        public DataTable GetPromotionTable()
        {
            return DbHelper.ExecuteDataTable(" select * from PromotionSheetItem ", new SqlParameter[0]);
        }

        /// <summary>
        /// 促销单的排除商品，供 BufferList.PromotionOutsideItem 缓存
        /// </summary>
        public DataTable GetPromotionOutsideItem()
        {
            // Loads only the three columns that the cached check in IsInOutsideItems compares.
            return DbHelper.ExecuteDataTable(" select SheetId,ItemId,Barcode from PromotionOutsideItem ", new SqlParameter[0]);
        }

        /// <summary>
        /// 商品是否为促销单的排除商品（不参与该促销）。已缓存 BufferList.PromotionOutsideItem 时查缓存，否则查库
        /// </summary>
        public bool IsInOutsideItems(string sheetId, string itemId, string barcode)
        {
            if (BufferList.PromotionOutsideItem != null)
            {
                // Cached ItemId and Barcode values are trimmed before comparing, but the arguments
                // aren't. Null arguments compare as "".
                return BufferList.PromotionOutsideItem.AsEnumerable().Any(a => a["SheetId"].VarToStr() == sheetId.VarToStr()
                    && a["ItemId"].VarToStr().Trim() == itemId.VarToStr() && a["Barcode"].VarToStr().Trim() == barcode.VarToStr());
            }

            // Runs the same test against the table when the cache hasn't been loaded. Any count
            // above 0 means the item is excluded.
            string sql = " select count(1) from PromotionOutsideItem where SheetId = @SheetId and ItemId = @ItemId and Barcode = @Barcode ";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@SheetId", sheetId ?? string.Empty),
                new SqlParameter("@ItemId", itemId ?? string.Empty),
                new SqlParameter("@Barcode", barcode ?? string.Empty) };

            return BaseUtil.VarToInt(DbHelper.GetScalar(sql, parameters)) > 0;
        }

        /// <summary>
        /// 会员类别对该商品的折扣率（按品类取最长匹配的设置，空品类为全部商品），无设置时为0
        /// </summary>
        public double getNewDiscount(Vip mainVip, Item itemObj, bool openYs)
        {
            // Without a member class there is no discount to look up.
            if (mainVip == null || mainVip.VipClsMode == null || itemObj == null)
            {
                return 0;
            }

            // Prefix match on the item class, longest first. For class "0102" with settings "",
            // "01" and "0102", the "0102" setting wins; a setting of "02" doesn't match.
            string sql = @" select top 1 Discount from VipClsItemDiscount
                            where VipClsId = @VipClsId and (isnull(ItemClsId,'') = '' or @ItemClsId like ItemClsId + '%')
                            order by len(isnull(ItemClsId,'')) desc ";
            SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@VipClsId", mainVip.VipClsMode.Id ?? string.Empty),
                new SqlParameter("@ItemClsId", itemObj.ItemClsId ?? string.Empty) };

            // No matching setting yields null, which converts to 0.
            return BaseUtil.VarToFloat(DbHelper.GetScalar(sql, parameters));
        }
    }
}
