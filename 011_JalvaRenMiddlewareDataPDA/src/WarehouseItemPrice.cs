/*
 * Reads a branch's item prices and stock through two stored procedures: one gives the item count
 * as a string, the other gives one batch of rows.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店商品价格与库存：GetList按商品编码翻页(取itemno之后的一批)，GetCount为门店商品数
    /// </summary>
    public class WarehouseItemPrice
    {
        public ReturnModel<string> GetCount(string branch_no)
        {
            return DBHelper.Instance.Query(ProcessRMType.SqlStore, "pda_pr_get_warehouse_item_price_cnt", new[] { PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer);
        }

        public ReturnModel<List<Model.PDA.WarehouseItemPrice>> GetList(WarehouseItemPriceRequest req)
        {
            // itemno acts as the paging cursor. The caller passes the last item code it received
            // to get the next batch. A null req sends null for both branch and item.
            return DBHelper.Instance.GetRMList<Model.PDA.WarehouseItemPrice>(ProcessRMType.SqlStore, "pda_pr_get_warehouse_item_price",
                new[] { PdaSql.Str("@branch_no", req?.branchno, 50), PdaSql.Str("@item_no", req?.itemno, 50) }, DbModelType.SqlServer, "");
        }
    }
}
