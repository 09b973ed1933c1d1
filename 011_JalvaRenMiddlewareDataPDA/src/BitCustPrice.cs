/*
 * Fetches customer price rows for the PDA side by running the stored procedure
 * pda_pr_get_cust_price with a single @row_version parameter. One method maps the rows into
 * BitCustPrice models and the other into BitCustPriceForMeltaZo models. Both build an identical
 * parameter and differ only in the type the helper maps rows into, so a change to the procedure's
 * parameters or columns affects both.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.PDA
{
  public   class BitCustPrice
    {

        /// <summary>
        /// Returns whatever ReturnModel the shared DBHelper instance produces; this method does no
        /// filtering or paging of its own.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitCustPrice>> GetList(string row_version)
        {
            // A null, empty or whitespace row_version is sent as the empty string, so the
            // procedure never receives NULL here; any other value passes unchanged under the
            // VarChar(50) declaration.
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"":row_version                                                                              
                                   }          
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitCustPrice>(
                    ProcessRMType.SqlStore, @"pda_pr_get_cust_price", pars,
                    DbModelType.SqlServer, "");
        }

        /// <summary>
        /// Calls the same procedure as GetList with the same parameter and maps the rows into
        /// BitCustPriceForMeltaZo instead; the result set has to fit both models.
        /// </summary>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.BitCustPriceForMeltaZo>> GetListForMeltaZo(string row_version)
        {
            // Same normalisation as GetList, where a blank becomes the empty string, unlike the
            // BitItemPrice and BitItemUnit row-version lookups, which send "-1".
            DbPars[] pars ={
                                   new DbPars
                                   {
                                       SqlDbType=SqlDbType.VarChar,
                                       Size=50,
                                       ParameterName="@row_version",
                                       Value=string.IsNullOrWhiteSpace(row_version)?"":row_version                                                                              
                                   }          
                               };

            return
                DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.BitCustPriceForMeltaZo>(
                    ProcessRMType.SqlStore, @"pda_pr_get_cust_price", pars,
                    DbModelType.SqlServer, "");
        }
   
    }
}
