/*
 * Reads purchase order header rows for one branch and approval date. It runs the stored procedure
 * pda_pr_get_purchase_order_master and maps the result into a list of the same-named model inside
 * a ReturnModel.
 */
using System.Data;
using System.Collections.Generic;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

using Newtonsoft.Json;


using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace  JalvaRen.Middleware.Data.PDA
{
    public  class CotPurchaseOrderMaster
    {
        /// <summary>
        /// Both strings go through the same blank-to-"" rule, so a missing filter reaches the
        /// procedure as an empty string and never as NULL.
        /// </summary>
        public   ReturnModel<List<JalvaRen.Middleware.Model.PDA.CotPurchaseOrderMaster>>  GetList(string branch_no, string approve_date)
        {
            DbPars[] param_sp = new DbPars[]
            {
                new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no) ?"":branch_no } ,
                new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date) ? "" :approve_date }  
            };

         
            // The model type is fully qualified because this class has the same simple name as the
            // model it returns.
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.CotPurchaseOrderMaster>(ProcessRMType.SqlStore, "pda_pr_get_purchase_order_master", param_sp, DbModelType.SqlServer);

            
        }
    }
}
