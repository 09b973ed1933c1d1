/*
 * Updates a retail sheet's recheck status through stored procedure ss_pr_refresh_recheck_status,
 * passing the sheet and operator numbers and returning @ret and @msg through outs.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 更新零售单的复核状态(过程ss_pr_refresh_recheck_status)
    /// </summary>
    public class SsPrRefreshRecheckStatus
    {
        /// <summary>
        /// outs[0]为@ret，outs[1]为@msg
        /// </summary>
        public ReturnModel<string> Process(SsPrRefreshRecheckStatusRequest req, ref object[] outs)
        {
            // req may be null. The null-conditional reads then pass null for both sheet_no and
            // oper_no rather than throwing.
            DbPars[] pars = { PdaSql.Str("@sheet_no", req?.sheet_no, 50), PdaSql.Str("@oper_no", req?.oper_no, 50), PdaSql.Out("@ret"), PdaSql.Out("@msg") };
            return DBHelper.Instance.ProcessRM("ss_pr_refresh_recheck_status", pars, ref outs, DbModelType.SqlServer);
        }
    }
}
