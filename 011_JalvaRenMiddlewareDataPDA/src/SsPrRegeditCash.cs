/*
 * Looks up the POS number for a cash register serial through one of two stored procedures and
 * returns it as the single output parameter in outs.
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
    /// 收银机登记：按收银机序列号取POS机号(过程ss_pr_regedit_cash，预订版ss_pr_regedit_cash_yd带门店)；outs[0]为机号
    /// </summary>
    public class SsPrRegeditCash
    {
        public ReturnModel<string> GetList(string ss_no, ref object[] outs)
        {
            DbPars[] pars = { PdaSql.Str("@ss_no", ss_no, 100), PdaSql.Out("@pos_no") };
            return DBHelper.Instance.ProcessRM("ss_pr_regedit_cash", pars, ref outs, DbModelType.SqlServer);
        }

        public ReturnModel<string> GetYunDingList(string ss_no, string branch_no, ref object[] outs)
        {
            DbPars[] pars = { PdaSql.Str("@ss_no", ss_no, 100), PdaSql.Str("@branch_no", branch_no, 50), PdaSql.Out("@pos_no") };
            return DBHelper.Instance.ProcessRM("ss_pr_regedit_cash_yd", pars, ref outs, DbModelType.SqlServer);
        }
    }
}
