/*
 * Stores transfer-in master rows and approves a transfer-in sheet. Insert writes one row to
 * ic_t_transfer_in_master with a parameterized INSERT run as SQL text. Process calls the
 * pda_pr_insert_transfer_in stored procedure with only the sheet number. The class has no fields,
 * and every call builds its own parameters and goes through DBHelper.Instance.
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
    public class IctTransferInMaster : SuperDAl
    {
        /// <summary>
        /// 调入 - 审批入库
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public ReturnModel<string> Process(string sheet_no)
        {
            // Blank or null input becomes "", so the procedure always receives a VarChar(50)
            // string.
            DbPars[] pars = { new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no)  ? "" : sheet_no} };
            // The procedure's ReturnModel<string> is returned without further checks.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_transfer_in", pars);

        }

        /// <summary>
        /// 插入主单据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctTransferInMasterRequest req)
        {
            StringBuilder sb = new StringBuilder();
            // The columns include d_branch_no next to branch_no, and their order must match the
            // placeholder list below.
            sb.Append(@"INSERT INTO [ic_t_transfer_in_master]([sheet_no],
                                    [voucher_no],[branch_no],[d_branch_no],[oper_id],
                                    [oper_date],[order_man],[total_amt],[approve_oper],
                                    [approve_date],[approve_flag],[memo],[up_flag])");
            sb.Append(" values (");
            // The thirteen placeholders are bound by name to the thirteen DbPars entries below.
            sb.Append(@"@sheet_no,@voucher_no,@branch_no,
                      @d_branch_no, @oper_id, @oper_date,@order_man,
                      @total_amt, @approve_oper, @approve_date,@approve_flag,@memo,@up_flag)");

            // Unlike the receiving and stocktaking masters, oper_date and approve_date are sent as
            // VarChar here, and blank input becomes "" instead of null. Literal text such as
            // "null" passes through unchanged. All other text fields also map blank to "", and
            // total_amt is passed as a Decimal unchanged.
            DbPars[] pars =
            {
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@voucher_no",  Value = string.IsNullOrWhiteSpace(req.voucher_no) ? "" : req.voucher_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(req.branch_no) ? "" : req.branch_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@d_branch_no",  Value = string.IsNullOrWhiteSpace(req.d_branch_no) ? "" : req.d_branch_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_id",  Value = string.IsNullOrWhiteSpace(req.oper_id) ? "" : req.oper_id},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_date",  Value = string.IsNullOrWhiteSpace(req.oper_date) ? "" : req.oper_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@order_man", Value = string.IsNullOrWhiteSpace(req.order_man) ? "" : req.order_man},
                new DbPars() {SqlDbType = SqlDbType.Decimal, ParameterName = "@total_amt", Value = req.total_amt},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@approve_oper", Value = string.IsNullOrWhiteSpace(req.approve_oper) ? "" : req.approve_oper},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@approve_date",  Value = string.IsNullOrWhiteSpace(req.approve_date) ? "" : req.approve_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@approve_flag",  Value = string.IsNullOrWhiteSpace(req.approve_flag) ? "" : req.approve_flag},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@memo", Value = string.IsNullOrWhiteSpace(req.memo) ? "" : req.memo},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@up_flag",Value = string.IsNullOrWhiteSpace(req.up_flag) ? "" : req.up_flag},
            };
            // The built text runs as a plain SQL command, and DBHelper's ReturnModel is handed
            // back to the caller.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }

      
    }
}
