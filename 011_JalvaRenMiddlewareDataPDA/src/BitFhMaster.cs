/*
 * Returns an operator's shipment-review summary for a date range from one SQL Server procedure.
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
    /// 操作员在日期区间内的发货(复核)汇总(过程pda_pr_get_fh_master)
    /// </summary>
    public class BitFhMaster
    {
        public ReturnModel<List<Model.PDA.BitFhMaster>> GetList(string as_operno, string as_from, string as_to)
        {
            // The operator and both range ends are sent as text of up to 50 characters and are
            // interpreted by the procedure.
            return DBHelper.Instance.GetRMList<Model.PDA.BitFhMaster>(ProcessRMType.SqlStore, "pda_pr_get_fh_master",
                new[] { PdaSql.Str("@as_operno", as_operno, 50), PdaSql.Str("@as_from", as_from, 50), PdaSql.Str("@as_to", as_to, 50) }, DbModelType.SqlServer, "");
        }
    }
}
