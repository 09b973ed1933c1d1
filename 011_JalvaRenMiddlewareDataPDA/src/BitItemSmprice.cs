/*
 * Fetches item rows for one branch from the stored procedure pda_pr_get_item_smprice and maps them
 * into BitItemSmprice models. The method sends a row version and a branch number, replaces blanks
 * with fixed values, and returns the helper's ReturnModel unchanged.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
  public   class BitItemSmprice
    {

        /// <summary>
        /// No page index or size is sent; only the row version and branch number reach the
        /// procedure.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitItemSmprice>> GetListByPage(string row_version,string branch_no)
        {
            DbPars[] pars ={
                                  new DbPars
                                   {
                                       // As in BitItemPrice.GetList, a blank row_version is sent
                                       // as "-1" and a blank branch_no as the empty string. Both
                                       // are declared VarChar(50).
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"-1":row_version                                                                              
                                   } ,
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@branch_no",
                                       Value=string.IsNullOrWhiteSpace(branch_no)?"":branch_no                                                                              
                                   }   
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitItemSmprice>(
                    ProcessRMType.SqlStore, @"pda_pr_get_item_smprice", pars,
                    DbModelType.SqlServer, "");
         
        }

  }
}
