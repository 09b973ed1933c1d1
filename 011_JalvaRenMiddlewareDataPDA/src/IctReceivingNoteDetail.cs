/*
 * Inserts one receiving-note detail row into SQL Server from a PDA request. Insert builds a
 * parameterized INSERT statement, turns each request field into a typed parameter, and hands both
 * to the shared DBHelper instance, returning its ReturnModel<String> result to the caller.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Linq;
using System.Text;


namespace JalvaRen.Middleware.Data.PDA
{
    public class IctReceivingNoteDetail:SuperDAl
    {
        /// <summary>
        /// A null req throws NullReferenceException at the first field read, before any SQL runs.
        /// </summary>
        public ReturnModel<String> Insert( IctReceivingNoteDetailRequest req)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("INSERT INTO [ic_t_receiving_note_detail](");
            // The column order here must match the placeholder order on the values line below. The
            // embedded line breaks and spaces are only whitespace inside the SQL text.
            builder.Append("[sheet_no],\r\n                                [item_no],[item_subno],[unit_no],[unit_factor],[orginal_price],\r\n                                [orginal_qty],[actual_price],\r\n                                [actual_qty],[sub_amt],[old_flowid],[product_date],[flow_id]");
            builder.Append(") values (");
            builder.Append("@sheet_no,@item_no,@item_subno,\r\n                      @unit_no, @unit_factor, @orginal_price, @orginal_qty,\r\n                      @actual_price, @actual_qty, @sub_amt, @old_flowid, @product_date, @flow_id)");

            // Each ParameterName must match a placeholder in the statement. Text fields that are
            // null, empty or whitespace are sent as an empty string, so "  " for item_no becomes
            // "". Numeric fields pass through unchanged.
            var dbPars = new DbPars[] {
                new DbPars(){ SqlDbType=System.Data.SqlDbType.VarChar, Size=50, ParameterName="@sheet_no",Value= string.IsNullOrWhiteSpace(req.sheet_no)? "":req.sheet_no},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.VarChar, Size=50, ParameterName="@item_no",Value= string.IsNullOrWhiteSpace(req.item_no)? "":req.item_no},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.VarChar, Size=50, ParameterName="@item_subno",Value= string.IsNullOrWhiteSpace(req.item_subno)? "":req.item_subno},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.VarChar, Size=50, ParameterName="@unit_no",Value= string.IsNullOrWhiteSpace(req.unit_no)? "":req.unit_no},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@unit_factor",Value= req.unit_factor},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@orginal_price",Value= req.orginal_price},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@orginal_qty",Value= req.orginal_qty},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@actual_price",Value= req.actual_price},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@actual_qty",Value= req.actual_qty},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@sub_amt",Value= req.sub_amt},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.VarChar, Size=50, ParameterName="@old_flowid",Value= string.IsNullOrWhiteSpace(req.old_flowId)? "":req.old_flowId},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.DateTime, Size=50, ParameterName="@product_date",Value= string.IsNullOrWhiteSpace(req.product_date) || req.product_date.ToLower()=="null"?  null:req.product_date},
                new DbPars(){ SqlDbType=System.Data.SqlDbType.Decimal, Size=50, ParameterName="@flow_id",Value= req.flow_id}
            };


            // Runs the text as a plain SQL command against SQL Server with the parameter array
            // built above.
            return ((AbsDBHelper)DBHelper.Instance).ProcessRM(ProcessRMType.SQL, builder.ToString(), dbPars, DbModelType.SqlServer, "");


        }
    }
}
