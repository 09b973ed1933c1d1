/*
 * Writes one line of a transfer-out sheet into ic_t_transfer_out_detail with a single
 * parameterized INSERT and returns the helper's ReturnModel result. The row is tied to its master
 * only through sheet_no, which the master class writes under the same column name.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 调拨出库单明细
    /// </summary>
    public class IctTransferOutDetail:SuperDAl
    {
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctTransferOutDetailRequest req)
        {
            // The statement is built from constant text only; every value reaches the database
            // through a named parameter.
            StringBuilder strSql = new StringBuilder();
            // The line breaks and spaces inside the literal are only SQL whitespace; the eleven
            // columns listed here must stay in the same order as the eleven placeholders in the
            // VALUES list.
            strSql.Append("INSERT INTO [ic_t_transfer_out_detail]([sheet_no],[item_no],[item_subno],\r\n                                    [unit_no],[unit_factor],[original_price],\r\n                                    [original_qty],[actual_price],[actual_qty],[sub_amt],[flow_id])");
            strSql.Append(" values (");
            // Adding a column means adding it to the column list, to this placeholder list and to
            // the parameter array.
            strSql.Append("@sheet_no,@item_no,@item_subno,\r\n                      @unit_no, @unit_factor, @original_price, @original_qty,\r\n                      @actual_price, @actual_qty, @sub_amt,  @flow_id)");
            // The four text fields turn null or blank into an empty string; the seven numeric
            // fields, flow_id included, are passed as they are and typed Decimal, with no Size
            // set.
            DbPars[] parm={
			            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@item_no",Value=string.IsNullOrWhiteSpace(req.item_no)?"":req.item_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@item_subno",Value=string.IsNullOrWhiteSpace(req.item_subno)?"":req.item_subno},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@unit_no",Value=string.IsNullOrWhiteSpace(req.unit_no)?"":req.unit_no},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@unit_factor",Value=req.unit_factor},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@original_price",Value=req.original_price},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@original_qty",Value=req.original_qty},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@actual_price",Value=req.actual_price},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@actual_qty",Value=req.actual_qty},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@sub_amt",Value=req.sub_amt},
		            		new DbPars(){ SqlDbType=SqlDbType.Decimal,ParameterName="@flow_id",Value=req.flow_id}            };
            // ProcessRMType.SQL makes the helper run the built text as a statement, not as a
            // procedure name.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, strSql.ToString(), parm);
        }
    }
}
