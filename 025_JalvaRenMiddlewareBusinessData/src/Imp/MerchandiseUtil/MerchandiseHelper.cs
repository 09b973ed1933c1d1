using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Promotion;
using JalvaRen.Middleware.Model.PDA;

namespace JalvaRen.Middleware.Business.Data.Imp.MerchandiseUtil
{
    /// <summary>
    /// Resolves basket lines into priced items through the branch's self-checkout item procedure
    /// (ss_pr_get_item_detail: branch, code, member).
    /// </summary>
    public static class MerchandiseHelper
    {
        /// <summary>
        /// Item1: the items found, in line order, each with the line's count; Item2: the codes the
        /// procedure did not resolve (ret "0" or no row), with its message.
        /// </summary>
        public static Tuple<List<Item>, List<ErrorItemSubno>> GetItemList(List<BasePromotionReqItem> items)
        {
            var found = new List<Item>();
            var errors = new List<ErrorItemSubno>();
            foreach (var req in items ?? new List<BasePromotionReqItem>())
            {
                var detail = GetItemDetail(req.BranchNo, req.ItemSubNo, req.VipNo);
                if (detail == null || detail.ret == "0")
                {
                    errors.Add(new ErrorItemSubno { ItemSubNo = req.ItemSubNo, Msg = detail?.msg ?? "商品不存在" });
                    continue;
                }
                found.Add(ToItem(detail, req.Count));
            }
            return new Tuple<List<Item>, List<ErrorItemSubno>>(found, errors);
        }

        /// <summary>
        /// The procedure's row for one code at one branch (and member), or null.
        /// </summary>
        public static SsPrGetItemDetail GetItemDetail(string branchNo, string itemSubNo, string vipNo)
        {
            var pars = new DbPars[] {
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(branchNo)?"": branchNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@item_subno",Value=string.IsNullOrWhiteSpace(itemSubNo)?"":itemSubNo},
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@vip_no",Value=string.IsNullOrWhiteSpace(vipNo)?"":vipNo},
            };
            return DBHelper.Instance.GetRM<SsPrGetItemDetail>("ss_pr_get_item_detail", pars)?.Data;
        }

        /// <summary>
        /// A priced item for <paramref name="qty"/> units; subtotals are price times quantity.
        /// </summary>
        public static Item ToItem(SsPrGetItemDetail detail, decimal qty)
        {
            decimal source = ToDecimal(detail.source_price);
            decimal sale = ToDecimal(detail.sale_price);
            return new Item
            {
                item_no = detail.item_no,
                item_subno = detail.item_subno,
                item_name = detail.item_name,
                unit_no = detail.unit_no,
                item_size = detail.item_size,
                source_price = source,
                sale_price = sale,
                spec_flag = detail.spec_flag,
                spec_flowid = detail.spec_flowid,
                deduct_rate = detail.deduct_rate,
                res_item = detail.res_item,
                res_amt = detail.res_amt,
                min_saleprice = detail.min_saleprice,
                item_clsno = detail.item_clsno,
                sale_qty = qty,
                subtotal = sale * qty,
                Sourcesubtotal = source * qty
            };
        }

        private static decimal ToDecimal(string value)
        {
            decimal d;
            return decimal.TryParse(value, out d) ? d : 0M;
        }
    }
}
