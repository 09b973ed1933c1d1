/*
 * Writes one cancel-order detail line into the ic_t_cancel_order_detail table. It builds a
 * parameterized INSERT and hands it, with its parameter array, to the shared DBHelper instance.
 * The class derives from SuperDAl, so callers can also use the inherited Delete to remove rows by
 * sheet number. Insert fills every value from the request object and returns the helper's
 * ReturnModel unchanged.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    public class IctCancelOrderDetail : SuperDAl
    {

        /// <summary>
        /// Insert reads every field of req without a null check, so req must not be null.
        /// </summary>
        public ReturnModel<string> Insert(IctCancelOrderDetailRequest req)
        {

            StringBuilder sql = new StringBuilder();
            // The thirteen columns here pair by position with the thirteen placeholders in the
            // values clause, while the parameter array below binds those placeholders by name.
            // Adding a column means changing all three places. Spellings such as orginal_price
            // must match the table exactly as written.
            sql.Append(@"INSERT INTO [ic_t_cancel_order_detail]([sheet_no],[item_no],
                                [item_subno],[unit_no],[unit_factor],[orginal_price],[orginal_qty],[actual_price],
                                [actual_qty],[sub_amt],[old_flowid],[product_date],[flow_id])");
            sql.Append(" values (");
            sql.Append(@"@sheet_no,@item_no,@item_subno,
                      @unit_no, @unit_factor, @orginal_price, @orginal_qty,
                      @actual_price, @actual_qty, @sub_amt, @old_flowid, @product_date, @flow_id)");
            // String fields that are null or whitespace are sent as an empty string, so those
            // columns never get null from this method, and decimal fields pass through unchanged.
            // product_date is the exception: it becomes null when blank or when it reads "null" in
            // any case, e.g. "NULL" or "Null". The || short-circuits, so ToLower is never called
            // on a null value.
            DbPars[] paras = new DbPars[]
            {
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50, ParameterName ="@sheet_no",Value= string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50, ParameterName ="@item_no",Value= string.IsNullOrWhiteSpace(req.item_no)?"":req.item_no },
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@item_subno",Value= string.IsNullOrWhiteSpace(req.item_subno)?"":req.item_subno},
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50, ParameterName ="@unit_no",Value= string.IsNullOrWhiteSpace(req.unit_no)?"":req.unit_no },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50, ParameterName ="@unit_factor",Value= req.unit_factor },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50, ParameterName ="@orginal_price",Value= req.orginal_price },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50, ParameterName ="@orginal_qty",Value= req.orginal_qty },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50, ParameterName ="@actual_price",Value=req.actual_price },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50, ParameterName ="@actual_qty",Value= req.actual_qty },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50,  ParameterName ="@sub_amt",Value= req.sub_amt},
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50,  ParameterName ="@old_flowid",Value= string.IsNullOrWhiteSpace(req.old_flowid)?"":req.old_flowid },
                    new DbPars {SqlDbType = SqlDbType.DateTime, Size=50,  ParameterName ="@product_date",Value=string.IsNullOrWhiteSpace(req.product_date)||req.product_date.ToLower()=="null"?null:req.product_date },
                    new DbPars {SqlDbType = SqlDbType.Decimal, Size=50,  ParameterName ="@flow_id",Value= req.flow_id},
            };
            // In this document ProcessRMType.SQL goes with plain statement text, while SqlStore
            // goes with a stored procedure name.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql.ToString(), paras);
        }
    }
}
