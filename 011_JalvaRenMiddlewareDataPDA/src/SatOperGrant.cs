/*
 * Returns a store's operator permission rows from a stored procedure as a ReturnModel list,
 * passing only the store number.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店操作员的权限(过程pda_pr_get_oper_grant)
    /// </summary>
    public class SatOperGrant
    {
        public ReturnModel<List<Model.PDA.SatOperGrant>> GetListByPage(string branch_no)
        {
            // No page or size parameter is sent despite the method name, and a blank branch_no
            // goes as "".
            return DBHelper.Instance.GetRMList<Model.PDA.SatOperGrant>(ProcessRMType.SqlStore, "pda_pr_get_oper_grant", new[] { PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
