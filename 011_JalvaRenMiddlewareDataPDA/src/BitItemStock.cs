/*
 * Reads offline stock rows for one branch by calling pda_pr_get_offLine_stock with a single
 * @branch_no parameter and mapping the result into BitItemStock models.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
  public   class BitItemStock
    {

        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemStock>> GetListByPage(string branch_no)
        {
            
               // A null, empty or whitespace branch_no is sent as the empty string. Because this
               // is the only value passed, the procedure alone decides what a blank branch
               // returns.
               DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@branch_no",
                                       Value=string.IsNullOrWhiteSpace(branch_no)?"":branch_no                                                                              
                                   }     
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemStock>(
                    ProcessRMType.SqlStore, @"pda_pr_get_offLine_stock", pars,
                    DbModelType.SqlServer,"");
        }

    }
}
