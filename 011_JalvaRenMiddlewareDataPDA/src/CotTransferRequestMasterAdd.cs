using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Text;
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
    /// <summary>
    /// Reads, writes and processes transfer request headers through the _Add tables. GetListByPage
    /// runs pda_pr_get_transfer_request_master and maps the rows to the CotTransferRequestMasterAdd
    /// model. Insert writes one header row into co_t_transfer_request_master_Add. Process passes a
    /// sheet number to pda_pr_insert_request. The header row shares the sheet_no key with the
    /// detail rows that CotTransferRequestDetailAdd writes, and every method returns DBHelper's
    /// ReturnModel unchecked.
    /// </summary>
    public  class CotTransferRequestMasterAdd : SuperDAl
    {
        /// <summary>
        /// Reads through the same procedure as CotTransferRequestMaster.GetListByPage, but maps the
        /// rows into the Add model type.
        /// </summary>
        public  ReturnModel<List<JalvaRen.Middleware.Model.PDA.CotTransferRequestMasterAdd>>  GetListByPage(  string approve_date, string branch_no)
        {
        
            DbPars[] param = new DbPars[]
                {
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date) ? "" :approve_date  } ,
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50,  ParameterName = "@branch_no", Value =string.IsNullOrWhiteSpace(branch_no) ? ""  : branch_no }  
                };
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.CotTransferRequestMasterAdd>(ProcessRMType.SqlStore, "pda_pr_get_transfer_request_master", param, DbModelType.SqlServer);
         
        }
         /// <summary>
         /// Passes only the sheet number to pda_pr_insert_request; what the procedure does with the
         /// rows keyed by it happens entirely inside the database.
         /// </summary>
         public   ReturnModel<string>   Process(string sheet_no)
        {
           
          
            // A blank sheet number is sent as "", so the procedure receives a non-null value.
            DbPars[] param_sheet_no = new DbPars[1]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no) ? "" :sheet_no } 
};
            // Uses the ProcessRM overload with a trailing empty-string argument, as the
            // cancellation Process does.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore,
                "pda_pr_insert_request", param_sheet_no, DbModelType.SqlServer,"");

        }
         /// <summary>
         /// Inserts the header as supplied; total_amt is not summed from any detail rows here.
         /// </summary>
         public  ReturnModel<string>  Insert(CotTransferRequestMasterAddRequest req)
        {
         
            StringBuilder str = new StringBuilder();
            // The seven columns must line up with the seven placeholders that follow, because the
            // INSERT matches them by position.
            str.Append("insert into co_t_transfer_request_master_Add(sheet_no,in_branch_no,\r\n                                     out_branch_no,oper_id,oper_date,total_amt,up_flag)");
            str.Append(" values (");
            str.Append("@sheet_no,@in_branch_no,@out_branch_no,\r\n                      @oper_id, @oper_date,  @total_amt, @up_flag)");
          

            // Text fields fall back to "" when blank, and total_amt is bound as a Decimal without
            // a fallback.
            DbPars[] param = new DbPars[]
                {  new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value =  string.IsNullOrWhiteSpace(req.sheet_no) ? "" :req.sheet_no  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@in_branch_no", Value = string.IsNullOrWhiteSpace(req.in_branch_no) ? "" : req.in_branch_no  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@out_branch_no", Value = string.IsNullOrWhiteSpace(req.out_branch_no) ? "" : req.out_branch_no  },
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_id", Value = string.IsNullOrWhiteSpace(req.oper_id) ? "" : req.oper_id  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@oper_date", Value = string.IsNullOrWhiteSpace(req.oper_date) ? "" : req.oper_date  },
                    new DbPars( ){ SqlDbType = SqlDbType.Decimal, ParameterName = "@total_amt", Value = req.total_amt  },
              new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@up_flag", Value = string.IsNullOrWhiteSpace(req.up_flag) ? "" : req.up_flag  }    };
             
            return   DBHelper.Instance.ProcessRM(ProcessRMType.SQL, str.ToString(), param, DbModelType.SqlServer);
        }
    }
}
