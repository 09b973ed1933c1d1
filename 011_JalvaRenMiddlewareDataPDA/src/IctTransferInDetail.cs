/*
 * Inserts one line of a transfer-in sheet into ic_t_transfer_in_detail. It builds a parameterized
 * INSERT from the request and runs it as SQL text through DBHelper.Instance.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 通用单据
    /// </summary>
    public class IctTransferInDetail : SuperDAl
    {
        /// <summary>
        /// 插入从表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctTransferInDetailRequest req)
        {
            StringBuilder sb = new StringBuilder();
            // These ten columns pair, in order, with the ten placeholders below.
            sb.Append(@"INSERT INTO [ic_t_transfer_in_detail]([sheet_no],
                                    [item_no],[item_subno],[unit_no],[unit_factor],
                                    [original_price],[original_qty],[actual_price],
                                    [actual_qty],[sub_amt])");
            sb.Append(" values (");
            sb.Append(@"@sheet_no,@item_no,@item_subno,
                      @unit_no, @unit_factor, @original_price,@original_qty,
                      @actual_price, @actual_qty, @sub_amt)");

            // Only the four text fields are cleaned, each mapping blank to "". The numeric fields
            // pass through unchanged. unit_factor, original_price and original_qty are declared as
            // VarChar, while actual_price, actual_qty and sub_amt are Decimal. sub_amt is taken
            // from the request as given and is not derived here from price and quantity.
            DbPars[] pars =
            {
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@item_no",  Value = string.IsNullOrWhiteSpace(req.item_no) ? "" : req.item_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@item_subno", Value = string.IsNullOrWhiteSpace(req.item_subno) ? "" : req.item_subno},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@unit_no",  Value = string.IsNullOrWhiteSpace(req.unit_no) ? "" : req.unit_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@unit_factor",  Value = req.unit_factor},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@original_price", Value = req.original_price},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@original_qty", Value = req.original_qty},
                new DbPars() {SqlDbType = SqlDbType.Decimal, ParameterName = "@actual_price",  Value = req.actual_price},
                new DbPars() {SqlDbType = SqlDbType.Decimal, ParameterName = "@actual_qty",  Value = req.actual_qty},
                new DbPars() {SqlDbType = SqlDbType.Decimal, ParameterName = "@sub_amt", Value = req.sub_amt},
            };
            // SQL text mode runs the built INSERT directly, and the helper's result is returned
            // unchanged.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }
    }
   
}
