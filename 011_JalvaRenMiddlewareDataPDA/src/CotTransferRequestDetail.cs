/*
 * Reads transfer request detail rows filtered by approval date and branch. It runs the stored
 * procedure pda_pr_get_transfer_request_detail and maps the rows into a ReturnModel list of the
 * same-named model.
 */
using System.Data;
using System.Collections.Generic;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Component.Data.Model;

using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

using Newtonsoft.Json;

using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace  JalvaRen.Middleware.Data.PDA
{
    public  class CotTransferRequestDetail
    {
        /// <summary>
        /// The arguments come in the order approve_date then branch_no, the reverse of the purchase
        /// order readers. Because both are strings, swapping them at a call site still compiles.
        /// </summary>
        public  ReturnModel<List<JalvaRen.Middleware.Model.PDA.CotTransferRequestDetail>>  GetListByPage(  string approve_date, string branch_no)
        {
        
            // Blank values become "" and each parameter is declared with a length of 50.
            DbPars[] param = new DbPars[]
                {
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date) ? "" :approve_date  } ,
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@branch_no", Value =string.IsNullOrWhiteSpace(branch_no) ? ""  : branch_no }  
                };
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.CotTransferRequestDetail>(ProcessRMType.SqlStore, "pda_pr_get_transfer_request_detail", param, DbModelType.SqlServer);
         
        }
    }
}
