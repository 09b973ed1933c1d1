/*
 * Lists a branch's open stock-check batches through DBHelper with the stored procedure
 * pda_pr_get_check_init. It has no SuperDAl base, unlike the sheet classes.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 门店未结束的盘点批次(过程pda_pr_get_check_init)
    /// </summary>
    public class IctCheckInit
    {
        public ReturnModel<List<Model.PDA.IctCheckInit>> GetListByPage(string branch_no)
        {
            // branch_no is the only parameter, built by PdaSql.Str with length 50.
            return DBHelper.Instance.GetRMList<Model.PDA.IctCheckInit>(ProcessRMType.SqlStore, "pda_pr_get_check_init", new[] { PdaSql.Str("@branch_no", branch_no, 50) }, DbModelType.SqlServer, "");
        }
    }
}
