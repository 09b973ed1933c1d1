/*
 * Looks up member special prices for a keyword, branch and member number through
 * pda_pr_get_item_vip_spec_price. The whole result list is returned.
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
    /// 会员特价查询(过程pda_pr_get_item_vip_spec_price)
    /// </summary>
    public class ItemvipSpecPrice
    {
        public ReturnModel<List<ItemvipSpecPriceResponse>> GetList(string select_content, string branch_no, string vip_no)
        {
            // branch_no and vip_no are limited to length 50, while select_content is passed
            // without a length argument.
            return DBHelper.Instance.GetRMList<ItemvipSpecPriceResponse>(ProcessRMType.SqlStore, "pda_pr_get_item_vip_spec_price",
                new[] { PdaSql.Str("@select_content", select_content), PdaSql.Str("@branch_no", branch_no, 50), PdaSql.Str("@vip_no", vip_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
