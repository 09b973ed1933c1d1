using System;
using System.Data;
using System.Linq;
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
    /// Writes one line of a transfer request into co_t_transfer_request_detail_Add. It runs a
    /// parameterized INSERT built from the request object as plain SQL and returns the
    /// ReturnModel&lt;string&gt; from DBHelper.Instance.ProcessRM.
    /// </summary>
    public  class CotTransferRequestDetailAdd : SuperDAl
    {
        /// <summary>
        /// Stores the line exactly as supplied. sub_amt is not derived from price and quantity
        /// here: with actural_price 2.50 and actural_qty 4, the row gets whatever sub_amt the
        /// request holds, whether that is 10.00 or not.
        /// </summary>
        public  ReturnModel<string>  Insert(CotTransferRequestDetailAddRequest req)
        {
         
            StringBuilder str = new StringBuilder();
            // The nine columns and the nine placeholders are matched by position, so adding a
            // field means changing both lists and the parameter array together.
            str.Append("INSERT INTO co_t_transfer_request_detail_Add (\r\n\t\t              flow_id,sheet_no,item_no,\r\n\t\t              item_subno, unit_no, unit_factor,actural_price,\r\n\t\t              actural_qty,sub_amt)");
            str.Append(" values (");
            str.Append("@flow_id,@sheet_no,@item_no,@item_subno,\r\n                      @unit_no, @unit_factor, \r\n                      @actural_price, @actural_qty, @sub_amt)");
          

            // Text fields that are blank become "". flow_id and unit_factor are bound as given,
            // without that fallback, and the three amounts go in as Decimal.
            DbPars[] param = new DbPars[]
                {  new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@flow_id", Value =  req.flow_id  },
                       new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value =  string.IsNullOrWhiteSpace(req.sheet_no) ? "" :req.sheet_no  }  ,
                       new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@item_no", Value =  string.IsNullOrWhiteSpace(req.item_no) ? "" : req.item_no  } ,
                       new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@item_subno", Value =  string.IsNullOrWhiteSpace(req.item_subno) ? "" :req.item_subno  },
                       new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@unit_no", Value =  string.IsNullOrWhiteSpace(req.unit_no) ? "":req.unit_no  }  ,
                       new DbPars( ){ SqlDbType = SqlDbType.VarChar, ParameterName = "@unit_factor", Value =  req.unit_factor  } ,
                       new DbPars( ){ SqlDbType = SqlDbType.Decimal, ParameterName = "@actural_price", Value = req.actural_price   },
                       new DbPars( ){ SqlDbType = SqlDbType.Decimal, ParameterName = "@actural_qty", Value =  req.actural_qty  } ,
                       new DbPars( ){ SqlDbType = SqlDbType.Decimal, ParameterName = "@sub_amt", Value = req.sub_amt     } };
             
            // The statement runs as plain SQL (ProcessRMType.SQL), not as a stored procedure.
            return   DBHelper.Instance.ProcessRM(ProcessRMType.SQL, str.ToString(), param, DbModelType.SqlServer);
        }
    }
}
