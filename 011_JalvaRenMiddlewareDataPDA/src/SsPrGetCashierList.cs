/*
 * Fetches one branch's cashier rows by passing the branch number to ss_pr_get_cashierlist through
 * the shared DBHelper instance with ProcessRMType.SqlStore.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrGetCashierList
    {
        public ReturnModel<List<Model.PDA.SsPrGetCashierList>> GetList(string branch_no)
        {
            // A null or whitespace-only branch_no is sent as an empty string rather than null, and
            // the parameter is sized 50.
            var pars = new DbPars[] {
                new DbPars(){ SqlDbType=SqlDbType.VarChar,Size=50,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(branch_no)?"":branch_no},
            };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrGetCashierList>(ProcessRMType.SqlStore, "ss_pr_get_cashierlist", pars);
        }
    }
}
