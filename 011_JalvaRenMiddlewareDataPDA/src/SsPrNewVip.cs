/*
 * Registers a new member from the PDA by running stored procedure ss_pr_new_vip on SQL Server with
 * four string inputs and eight output parameters. ProcessRM's result is returned unchanged, and
 * the output values come back through the caller's outs array.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// PDA新办会员(过程ss_pr_new_vip)。outs依次为 @ls_exei、@ret、@msg、@card_no、@card_name、@card_jf、@type_no、@type_name
    /// </summary>
    public class SsPrNewVip
    {
        public ReturnModel<string> Get(string vip_type, string tel_phone, string ls_exeo, string branch_no, ref object[] outs)
        {
            // The Out entries must stay in the order listed in the class summary, because callers
            // read outs by position and a reordering would shift every value.
            DbPars[] pars =
            {
                PdaSql.Str("@vip_type", vip_type, 50), PdaSql.Str("@tel_phone", tel_phone, 50), PdaSql.Str("@ls_exeo", ls_exeo, 50), PdaSql.Str("@branch_no", branch_no, 50),
                PdaSql.Out("@ls_exei"), PdaSql.Out("@ret"), PdaSql.Out("@msg"), PdaSql.Out("@card_no"), PdaSql.Out("@card_name"), PdaSql.Out("@card_jf"), PdaSql.Out("@type_no"), PdaSql.Out("@type_name")
            };
            return DBHelper.Instance.ProcessRM("ss_pr_new_vip", pars, ref outs, DbModelType.SqlServer);
        }
    }
}
