/*
 * Fetches the payment lines of a retail sale by its flow number through stored procedure
 * ss_pr_pick_pay_detail. Each result row maps to the PDA pay-detail model, and @ret and @msg come
 * back to the caller through outs.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 提货/复核：按流水号取零售单付款明细(过程ss_pr_pick_pay_detail)
    /// </summary>
    public class SsPrPickPayDetail
    {
        /// <summary>
        /// outs[0]为过程的@ret("0"为失败)，outs[1]为@msg
        /// </summary>
        public ReturnModel<List<Model.PDA.SsPrPickPayDetail>> GetList(string flow_no, ref object[] outs)
        {
            DbPars[] pars = { PdaSql.Str("@flow_no", flow_no, 50), PdaSql.Out("@ret"), PdaSql.Out("@msg") };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrPickPayDetail>("ss_pr_pick_pay_detail", pars, ref outs, DbModelType.SqlServer);
        }
    }
}
