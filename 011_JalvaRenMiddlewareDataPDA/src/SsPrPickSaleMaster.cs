/*
 * Reads a retail sale's header by flow number through stored procedure ss_pr_pick_sale_master, and
 * checks with a direct count query whether that sheet is already in pos_t_saless_master. The two
 * methods share no state and can be called in any order.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 提货/复核：按流水号取零售单主表(过程ss_pr_pick_sale_master)
    /// </summary>
    public class SsPrPickSaleMaster
    {
        /// <summary>
        /// outs[0]为过程的@ret("0"为失败)，outs[1]为@msg
        /// </summary>
        public ReturnModel<List<Model.PDA.SsPrPickSaleMaster>> GetList(string flow_no, ref object[] outs)
        {
            DbPars[] pars = { PdaSql.Str("@flow_no", flow_no, 50), PdaSql.Out("@ret"), PdaSql.Out("@msg") };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrPickSaleMaster>("ss_pr_pick_sale_master", pars, ref outs, DbModelType.SqlServer);
        }

        /// <summary>
        /// 单据是否已写入零售临时主表(小程序的单需先写入)
        /// </summary>
        public bool IsSalessMasterExisted(string flow_no)
        {
            int n;
            // If the count text cannot be parsed, TryParse leaves n at 0, so the method returns
            // false instead of throwing. Any count of 1 or more returns true.
            int.TryParse(DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select count(1) from pos_t_saless_master where sheet_no=@flow_no", new[] { PdaSql.Str("@flow_no", flow_no, 50) }, DbModelType.SqlServer), out n);
            return n > 0;
        }
    }
}
