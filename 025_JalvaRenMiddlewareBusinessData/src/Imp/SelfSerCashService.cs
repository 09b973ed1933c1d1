using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.PDA.SalePromotion.RequestDTO;

namespace JalvaRen.Middleware.Business.Data.Imp
{
    /// <summary>
    /// 贝莱顿 self-checkout pricing: each basket line is priced by the brand-POS item procedure
    /// (ma_pr_get_pos_item_detail) on the database given to the constructor, with the member's
    /// card type, preferential type and discount from the middle platform when it is in use.
    /// </summary>
    public class SelfSerCashService
    {
        private readonly string _connectionString;

        /// <summary>
        /// loginType is the numeric login type: "0" Windows login, otherwise SQL login.
        /// </summary>
        public SelfSerCashService(string serviceName, string loginName, string loginPass, string dataBaseName, string loginType)
        {
            _connectionString = loginType == "0"
                ? string.Format("Data Source={0};Integrated Security=True; Initial Catalog={1}", serviceName, dataBaseName)
                : string.Format("Data Source={0};User ID={1};Password={2}; Initial Catalog={3}", serviceName, loginName, loginPass, dataBaseName);
        }

        /// <summary>
        /// Lines with the same code are priced once for their summed count; codes the procedure
        /// does not resolve (ret "0" or no row) go to ErrorItemList.
        /// </summary>
        public PromotionModel GetSelfSerCashItemDetails(ItemPriceReq2 req, bool isCyraVia, string cardType, string preferentialType, double discount)
        {
            var model = new PromotionModel { ItemList = new List<Item>(), ErrorItemList = new List<ErrorItemSubno>(), ReduceCashInfo = new reducecash(), GiftItems = new List<Item>() };
            var lines = (req?.itemlist ?? new List<CombinationReq5>()).GroupBy(x => x.itemsubno).Select(g => new { subno = g.Key, qty = g.Sum(y => y.count) });
            using (var conn = new SqlConnection(_connectionString))
            {
                conn.Open();
                foreach (var line in lines)
                {
                    DataTable dt = QueryItem(conn, req.branchno, line.subno, req.vipno,
                        isCyraVia ? cardType : "", isCyraVia ? preferentialType : "", isCyraVia ? discount.ToString(CultureInfo.InvariantCulture) : "", line.qty);
                    DataRow row = dt.Rows.Count > 0 ? dt.Rows[0] : null;
                    if (row == null || Text(row, "Ret") == "0")
                    {
                        model.ErrorItemList.Add(new ErrorItemSubno { ItemSubNo = line.subno, Msg = row == null ? "商品不存在" : Text(row, "Msg") });
                        continue;
                    }
                    decimal source = Number(row, "OriginalPrice");
                    decimal sale = Number(row, "SalePrice");
                    model.ItemList.Add(new Item
                    {
                        item_no = Text(row, "ItemId"),
                        item_subno = Text(row, "ItemSubno") ?? line.subno,
                        item_name = Text(row, "ItemName"),
                        unit_no = Text(row, "UnitNo"),
                        item_size = Text(row, "ItemSize"),
                        source_price = source,
                        sale_price = sale,
                        spec_flag = Text(row, "SpecFlag"),
                        spec_flowid = Text(row, "SpecFlowId"),
                        deduct_rate = Number(row, "DeductRate"),
                        res_item = Text(row, "ResItem"),
                        min_saleprice = Number(row, "MinSalePrice"),
                        sale_qty = line.qty,
                        subtotal = sale * line.qty,
                        Sourcesubtotal = source * line.qty
                    });
                }
            }
            return model;
        }

        private static DataTable QueryItem(SqlConnection conn, string branchNo, string itemSubNo, string vipNo, string vipType, string preferentialType, string discount, decimal qty)
        {
            using (var cmd = new SqlCommand("ma_pr_get_pos_item_detail", conn) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@branch_no", branchNo ?? "");
                cmd.Parameters.AddWithValue("@item_subno", itemSubNo ?? "");
                cmd.Parameters.AddWithValue("@vip_no", vipNo ?? "");
                cmd.Parameters.AddWithValue("@itemid", "");
                cmd.Parameters.AddWithValue("@counterno", "");
                cmd.Parameters.AddWithValue("@viptype", vipType ?? "");
                cmd.Parameters.AddWithValue("@preferentialType", preferentialType ?? "");
                cmd.Parameters.AddWithValue("@discount", discount ?? "");
                cmd.Parameters.AddWithValue("@sellway", "");
                cmd.Parameters.AddWithValue("@saleQty", qty.ToString(CultureInfo.InvariantCulture));
                var dt = new DataTable();
                using (var adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
                return dt;
            }
        }

        private static string Text(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) && row[column] != DBNull.Value ? row[column].ToString() : null;
        }

        private static decimal Number(DataRow row, string column)
        {
            decimal d;
            return decimal.TryParse(Text(row, column), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0M;
        }
    }
}
