/*
 * Records the cancellation of a sales ticket in two separate ways. Insert builds a parameterized
 * INSERT into cancel_t_sales_ticket_master from a request object and runs it as plain SQL. Process
 * hands only a sheet number to the stored procedure pda_pr_insert_ticket_ori_cancel. Both methods
 * return whatever ReturnModel<string> DBHelper.Instance.ProcessRM produces, without inspecting it,
 * so callers must check the outcome themselves.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Dynamic;
using System.Data.SqlClient;

using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Model.MerchantAssistant;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;

using Newtonsoft.Json;


using JalvaRen.Middleware.Model.PDA.RequestDTO;

namespace  JalvaRen.Middleware.Data.PDA
{
    public  class CanceltSalesTicketMaster : SuperDAl
    {
        /// <summary>
        /// Binds one argument and passes the procedure's result straight through; everything the
        /// cancellation does happens inside the stored procedure.
        /// </summary>
        public   ReturnModel<string>   Process(string sheet_no)
        {
           
          
            // A null, empty or whitespace-only sheet number is sent as an empty string, not
            // DBNull, so the procedure always gets a non-null value; "  " becomes "". Size 50 sets
            // the declared parameter length.
            DbPars[] param_sheet_no = new DbPars[1]{  new DbPars( ){ SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no) ? "" :sheet_no } 
};
            // This ProcessRM overload takes a trailing empty-string argument that the Insert path
            // below does not pass.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore,
                "pda_pr_insert_ticket_ori_cancel", param_sheet_no, DbModelType.SqlServer,"");

        }
         public  ReturnModel<string>  Insert( CanceltSalesTicketMasterRequest req)
        {
         
            // The INSERT matches columns to values by position, so both lists must keep the same
            // order and count (thirteen each); the \r\n sequences only lay out the text.
            StringBuilder str = new StringBuilder();
            str.Append("INSERT INTO [cancel_t_sales_ticket_master]([sheet_no],\r\n                                    [voucher_no],[branch_no],[cust_no],[discount],[real_amt],\r\n                                    [total_amt],[paid_amt],[oper_id],[oper_date],[sale_man],\r\n                                    [up_flag],[memo])");
            str.Append(" values (");
            str.Append("@sheet_no,@voucher_no,@branch_no,@cust_no,\r\n                      @discount, @real_amt, \r\n                      @total_amt, @paid_amt, @oper_id,@oper_date,@sale_man,@up_flag,@memo)");
          

            // Every placeholder in the statement needs a parameter of the same name here. Text
            // fields fall back to "" when blank, while discount, real_amt, total_amt and paid_amt
            // are bound exactly as the request carries them.
            DbPars[] param = new DbPars[]
                {  new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value =  string.IsNullOrWhiteSpace(req.sheet_no) ? "" :req.sheet_no  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@voucher_no", Value = string.IsNullOrWhiteSpace(req.voucher_no) ? "" : req.voucher_no  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(req.branch_no) ? "" : req.branch_no  },
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@cust_no", Value = string.IsNullOrWhiteSpace(req.cust_no) ? "" : req.cust_no  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@discount", Value = req.discount  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@real_amt", Value = req.real_amt  },
                     new DbPars( ){ SqlDbType = SqlDbType.Decimal, ParameterName = "@total_amt", Value = req.total_amt  },
                    new DbPars( ){ SqlDbType = SqlDbType.Decimal,  ParameterName = "@paid_amt", Value = req.paid_amt  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_id", Value = string.IsNullOrWhiteSpace(req.oper_id) ? "" : req.oper_id  },
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_date", Value = string.IsNullOrWhiteSpace(req.oper_date) ? "" : req.oper_date  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar,  ParameterName = "@sale_man", Value = string.IsNullOrWhiteSpace(req.sale_man) ? "" : req.sale_man  },
                    new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@up_flag", Value = string.IsNullOrWhiteSpace(req.up_flag) ? "" : req.up_flag  },
                     new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@memo", Value = string.IsNullOrWhiteSpace(req.memo) ? "" : req.memo  }

                };
            // ProcessRMType.SQL passes the built text as a statement, whereas Process above uses
            // SqlStore with a procedure name.
            return   DBHelper.Instance.ProcessRM(ProcessRMType.SQL, str.ToString(), param, DbModelType.SqlServer);
        }
    }
}
