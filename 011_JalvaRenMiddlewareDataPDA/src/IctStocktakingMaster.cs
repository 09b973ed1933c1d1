/*
 * Stores stocktaking master rows and approves a stocktaking sheet. Insert writes one row to
 * ic_t_stocktaking_master with a parameterized INSERT run as SQL text. Process calls the
 * pda_pr_insert_stocktaking stored procedure with the sheet number alone. Both go through
 * DBHelper.Instance and return its ReturnModel<string>, and the class holds no state between
 * calls.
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
    ///盘点表主表
    /// </summary>
    public class IctStocktakingMaster : SuperDAl
    {

        /// <summary>
        /// 审批盘点
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public ReturnModel<string> Process(string sheet_no)
        {
            // Unlike the other sheet-number parameters in these classes, this one sets no Size.
            // Blank or null input still becomes "", so the procedure never receives a null sheet
            // number.
            DbPars[] pars = { new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no)  ? "" : sheet_no} };
            //直接调用存储过程
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_stocktaking", pars);
        }

        /// <summary>
        /// 插入盘点表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctStocktakingMasterRequest req)
        {
            // The values are bound as parameters rather than pasted into the text, so request
            // strings never become part of the SQL.
            StringBuilder sb = new StringBuilder();
            // Ten columns are listed here, and the placeholder list below must keep the same
            // order.
            sb.Append(@"insert into ic_t_stocktaking_master(Sheet_no,check_no,
                                branch_no,dept_no,oper_id,oper_date,approve_oper,
                                approve_date,memo,up_flag)
                        ");
            sb.Append(" values (");
            // Each placeholder here needs a DbPars with the same name in pars below, including the
            // capitalized @Sheet_no.
            sb.Append(@"@Sheet_no,@check_no,
                                @branch_no,@dept_no,@oper_id,@oper_date,@approve_oper,
                                @approve_date,@memo,@up_flag)");

            // Text fields map blank to "". oper_date and approve_date map blank or "null" in any
            // case to a database null and otherwise pass the text unchanged. For example, "Null"
            // becomes null, while "2019-01-11" is sent as written.
            DbPars[] pars =
            {
                new DbPars( ) {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@Sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@check_no", Value = string.IsNullOrWhiteSpace(req.check_no) ? "" : req.check_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(req.branch_no) ? "" : req.branch_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@dept_no",  Value = string.IsNullOrWhiteSpace(req.dept_no) ? "" : req.dept_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@oper_id",  Value = string.IsNullOrWhiteSpace(req.oper_id) ? "" : req.oper_id},
                new DbPars() {SqlDbType = SqlDbType.DateTime,Size=50, ParameterName = "@oper_date",  Value = string.IsNullOrWhiteSpace(req.oper_date) || req.oper_date.ToLower()=="null"? null : (object)req.oper_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@approve_oper", Value = string.IsNullOrWhiteSpace(req.approve_oper) ? "" : req.approve_oper},
                new DbPars() {SqlDbType = SqlDbType.DateTime,Size=50,ParameterName = "@approve_date",  Value = string.IsNullOrWhiteSpace(req.approve_date) || req.approve_date.ToLower()=="null"? null : (object)req.approve_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@memo", Value = string.IsNullOrWhiteSpace(req.memo) ? "" : req.memo},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50,ParameterName = "@up_flag",Value = string.IsNullOrWhiteSpace(req.up_flag) ? "" : req.up_flag},
            };
            // The result of the command comes back as the ReturnModel<string> built by DBHelper.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }



    }

}
