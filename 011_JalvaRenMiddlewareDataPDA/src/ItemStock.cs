/*
 * Queries item stock by keyword and branch through one of two stored procedures. Both methods
 * build their parameters with the same helper, so the two procedures receive identical
 * @select_content and @branch_no values. Only the procedure name differs between the two methods.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 商品库存查询：select_content为商品编码/条码/名称的关键字(大玩家系列用dwt_过程)
    /// </summary>
    public class ItemStock
    {
        public ReturnModel<List<ItemStockReponse>> GetStockList(ItemStockRequest req)
        {
            return DBHelper.Instance.GetRMList<ItemStockReponse>(ProcessRMType.SqlStore, "pda_pr_get_item_stock", Pars(req), DbModelType.SqlServer, "");
        }

        public ReturnModel<List<ItemStockReponse>> GetForDwtStockList(ItemStockRequest req)
        {
            // Same parameters as GetStockList, but calls dwt_pr_get_item_stock.
            return DBHelper.Instance.GetRMList<ItemStockReponse>(ProcessRMType.SqlStore, "dwt_pr_get_item_stock", Pars(req), DbModelType.SqlServer, "");
        }

        private static DbPars[] Pars(ItemStockRequest req)
        {
            // A null req yields null values for both parameters instead of an exception.
            // select_content gets no length argument, unlike branch_no at 50.
            return new[] { PdaSql.Str("@select_content", req?.select_content), PdaSql.Str("@branch_no", req?.branch_no, 50) };
        }
    }
}
