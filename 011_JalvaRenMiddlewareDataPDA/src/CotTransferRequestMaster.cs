/*
 * Reads transfer request header rows filtered by approval date and branch. It runs the stored
 * procedure pda_pr_get_transfer_request_master and maps the result into a ReturnModel list of the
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
    public  class CotTransferRequestMaster
    {
        /// <summary>
        /// The arguments come in the order approve_date then branch_no; both are strings, so a
        /// swapped call still compiles.
        /// </summary>
        public  ReturnModel<List<JalvaRen.Middleware.Model.PDA.CotTransferRequestMaster>>  GetListByPage(  string approve_date, string branch_no)
        {
        
            // Blank filters reach the procedure as empty strings of declared length 50.
            DbPars[] param = new DbPars[]
                {
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date) ? "" :approve_date  } ,
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@branch_no", Value =string.IsNullOrWhiteSpace(branch_no) ? ""  : branch_no }  
                };
            // CotTransferRequestMasterAdd.GetListByPage calls this same procedure but maps the
            // rows into a different model type.
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.CotTransferRequestMaster>(ProcessRMType.SqlStore, "pda_pr_get_transfer_request_master", param, DbModelType.SqlServer);
         
        }
    }
}
