/*
 * Reads a store's information through a stored procedure that also returns two output values,
 * which reach the caller through outs.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店信息(过程ss_pr_get_branch_info)：outs为过程的输出 @ret、@msg
    /// </summary>
    public class SsPrGetBranchInfo
    {
        public ReturnModel<Model.PDA.SsPrGetBranchInfo> GetObj(string branch_no, out object[] outs)
        {
            // outs has two slots to match the two Out parameters, @ret then @msg. Adding an output
            // parameter means growing this array.
            outs = new object[2];
            DbPars[] pars = { PdaSql.Str("@branch_no", branch_no, 50), PdaSql.Out("@ret"), PdaSql.Out("@msg") };
            return DBHelper.Instance.GetRM<Model.PDA.SsPrGetBranchInfo>("ss_pr_get_branch_info", pars, ref outs, DbModelType.SqlServer);
        }
    }
}
