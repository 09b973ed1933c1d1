/*
 * Fetches one branch's cash rows by passing the branch number to ss_pr_get_cashlist through the
 * shared DBHelper instance with ProcessRMType.SqlStore.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SsPrGetCashlist
    {
        public ReturnModel<List<Model.PDA.SsPrGetCashlist>> GetList(string branch_no)
        {
            // A null or whitespace-only branch_no becomes an empty string; no Size is set here,
            // unlike the cashier list parameter.
            var pars = new DbPars[] {
                new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(branch_no)?"":branch_no},
            };
            return DBHelper.Instance.GetRMList<Model.PDA.SsPrGetCashlist>(ProcessRMType.SqlStore, "ss_pr_get_cashlist", pars);
        }
    }
}
