/*
 * Downloads a store's cashiers from a stored procedure, incrementally by row version.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店收银员(过程ss_pr_get_cashier)，按row_version增量
    /// </summary>
    public class SsPrGetCashier
    {
        public ReturnModel<List<Model.PDA.SsPrGetCashier>> GetList(string row_version, string branch_no)
        {
            // A blank row_version is sent as "-1", so a first download with no version still
            // passes a value; a blank branch_no goes as "".
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrGetCashier>(ProcessRMType.SqlStore, "ss_pr_get_cashier",
                new[] { PdaSql.Str("@row_version", string.IsNullOrWhiteSpace(row_version) ? "-1" : row_version, 50), PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
