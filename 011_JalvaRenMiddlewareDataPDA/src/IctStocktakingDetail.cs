/*
 * Inserts one stocktaking detail line into ic_t_stocktaking_detail. It builds a parameterized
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
    /// 盘点表从表
    /// </summary>
    public class IctStocktakingDetail : SuperDAl
    {
        /// <summary>
        ///插入盘点表从表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctStocktakingDetailRequest req)
        {
            StringBuilder sb = new StringBuilder();
            // Nine columns are listed here, and the placeholders below follow the same order.
            sb.Append(@"insert into ic_t_stocktaking_detail(Sheet_no,item_no,
                                item_subno,unit_no,unit_factor,check_date,real_qty,
                                Is_Recheck,flow_id)
                        ");
            sb.Append(" values (");
            // The placeholder @Sheet_no keeps this capitalization, and the matching DbPars below
            // uses the same name.
            sb.Append(@"@Sheet_no,@item_no,
                                @item_subno,@unit_no,@unit_factor,@check_date,@real_qty,
                                @Is_Recheck,@flow_id)");

            // Text fields map blank to "", and check_date maps blank or "null" to a database null.
            // unit_factor, real_qty and flow_id go through unchanged as Decimal. The request
            // property IsRecheck feeds the @Is_Recheck parameter.
            DbPars[] pars =
            {
                new DbPars( ) {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@Sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@item_no", Value = string.IsNullOrWhiteSpace(req.item_no) ? "" : req.item_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@item_subno", Value = string.IsNullOrWhiteSpace(req.item_subno) ? "" : req.item_subno},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@unit_no",  Value = string.IsNullOrWhiteSpace(req.unit_no) ? "" : req.unit_no},
                new DbPars() {SqlDbType = SqlDbType.Decimal,Size=50,ParameterName = "@unit_factor", Value = req.unit_factor},
                new DbPars() {SqlDbType = SqlDbType.DateTime,Size=50, ParameterName = "@check_date",  Value = string.IsNullOrWhiteSpace(req.check_date) || req.check_date.ToLower()=="null"? null : (object)req.check_date},
                new DbPars() {SqlDbType = SqlDbType.Decimal,Size=50, ParameterName = "@real_qty",  Value = req.real_qty},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@Is_Recheck", Value = string.IsNullOrWhiteSpace(req.IsRecheck) ? "" : req.IsRecheck},
                new DbPars() {SqlDbType = SqlDbType.Decimal, Size=50,ParameterName = "@flow_id",  Value = req.flow_id},
            };
            // The ReturnModel from DBHelper is returned as is, so any failure report comes from
            // there.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }


    }

}
