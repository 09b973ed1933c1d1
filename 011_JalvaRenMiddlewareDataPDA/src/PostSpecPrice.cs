/*
 * Passes a store number to a stored procedure and returns its rows as a ReturnModel list.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店当前有效的特价(过程pda_pr_get_spec_price)
    /// </summary>
    public class PostSpecPrice
    {
        public ReturnModel<List<Model.PDA.PostSpecPrice>> GetListByPage(string branch_no)
        {
            // No paging parameter is sent despite the method name, and a blank branch_no reaches
            // the procedure as "".
            return DBHelper.Instance.GetRMList<Model.PDA.PostSpecPrice>(ProcessRMType.SqlStore, "pda_pr_get_spec_price", new[] { PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
