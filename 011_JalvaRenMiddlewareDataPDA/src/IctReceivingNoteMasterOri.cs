/*
 * Reads receiving-note master and detail rows for a branch and approval date through two stored
 * procedures, and writes and approves receiving-note master rows. The two reader classes each
 * build a parameter array, pass it to DBHelper.Instance.GetRMList and return the typed list inside
 * a ReturnModel. IctReceivingNoteMaster stores a master row with a parameterized INSERT. Its two
 * approval methods both call pda_pr_insert_receiving_note, with or without a branch. No state is
 * kept between calls, because every method builds its own parameters and goes through the shared
 * DBHelper.Instance.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA {
    /// <summary>
    ///入/退/调拨/盘点 -- 通用单据处理，数据访问层
    /// </summary>
    public class IctReceivingNoteMasterOri {
        /// <summary>
        /// 根据：审核日期和ShopNo返回 通用单据
        /// </summary>
        /// <param name="approve_date">2019-01-11</param>
        /// <param name="branch_no">shopNo</param>
        /// <returns></returns>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.IctReceivingNoteMasterOri>> GetList(string approve_date, string branch_no) {
            // A blank approve_date, or the literal text "null" in any letter case, becomes a
            // database null. Any other text is passed unchanged for a DateTime parameter, so
            // "2019-01-11" goes as that string and "NULL" lowers to "null" and becomes null.
            // ToLower only runs after the whitespace check has failed, so a null argument never
            // reaches it. A blank branch_no becomes an empty string rather than null.
            DbPars[] pars = {
                new DbPars() {SqlDbType = SqlDbType.DateTime, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date) || approve_date.ToLower() == "null" ? null : (object)approve_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no) ? "" : branch_no}
            };
            // The stored procedure's result rows are mapped onto the PDA model type named here,
            // not onto this data-access class of the same name.
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.IctReceivingNoteMasterOri>(ProcessRMType.SqlStore, "pda_pr_get_receiving_note_master", pars);
        }
    }

    /// <summary>
    ///入/退/调拨/盘点 -- 通用单据处理，数据访问层
    /// </summary>
    public class IctReceivingNoteDetailOri {
        /// <summary>
        /// 根据：审核日期和ShopNo返回 通用单据
        /// </summary>
        /// <param name="approve_date">2019-01-11</param>
        /// <param name="branch_no">shopNo</param>
        /// <returns></returns>
        public ReturnModel<List<JalvaRen.Middleware.Model.PDA.IctReceivingNoteDetailOri>> GetList(string approve_date, string branch_no) {
            // Unlike the master reader, approve_date is sent as VarChar(50) and a blank value
            // becomes "" rather than null. Text such as "null" is passed to the procedure
            // unchanged.
            DbPars[] pars = {
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(approve_date)  ? "" : approve_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no) ? "" : branch_no}
            };
            // The detail procedure receives the same two filters as the master procedure, so
            // detail rows can be fetched for the same date and branch.
            return DBHelper.Instance.GetRMList<JalvaRen.Middleware.Model.PDA.IctReceivingNoteDetailOri>(ProcessRMType.SqlStore, "pda_pr_get_receiving_note_detail", pars);
        }
    }

    /// <summary>
    /// Saving a receiving document is Insert for the master row, then approval through Process or
    /// ProcessMeltaZo, which calls the same procedure.
    /// </summary>
    public class IctReceivingNoteMaster : SuperDAl {
        /// <summary>
        /// 网络大湾单据审批
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public ReturnModel<string> ProcessMeltaZo(string sheet_no, string branch_no) {
            // Both values are VarChar(50), and blank or null input becomes "", so the procedure
            // always receives two non-null strings.
            DbPars[] pars = {
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no)  ? "" : sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(branch_no) ? "" : branch_no}
            };
            // This is the same procedure that Process calls, but it also receives @branch_no.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_receiving_note", pars);
        }

        /// <summary>
        /// 审批入库
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public ReturnModel<string> Process(string sheet_no) {
            // Only the sheet number is sent, so this call carries no branch value.
            DbPars[] pars = {new DbPars() {SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no)  ? "" : sheet_no}};
            //直接调用存储过程
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_receiving_note", pars);
        }
        /// <summary>
        /// 插入单据
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctReceivingNoteMasterRequest req) {
            // The column list here and the placeholder list below must stay in the same order and
            // count, or values land in the wrong columns.
            StringBuilder sb = new StringBuilder();
            sb.Append(@"INSERT INTO [ic_t_receiving_note_master]([sheet_no],
                    [voucher_no],[branch_no],[supcust_no],[oper_id],[oper_date],[order_man],
                    [total_amt],[approve_oper],
                    [approve_date],[approve_flag],[memo],[up_flag])");
            sb.Append(" values (");
            // Each placeholder is bound by name to an entry in pars, so every name added here
            // needs a matching DbPars.
            sb.Append(@"@sheet_no,@voucher_no,@branch_no,
                      @supcust_no, @oper_id, @oper_date, @order_man,
                      @total_amt, @approve_oper, @approve_date, @approve_flag, @memo, @up_flag)");

            // Text fields map blank to "". The two date fields map blank or "null" to a database
            // null and pass any other text unchanged. total_amt is sent as the request holds it.
            DbPars[] pars =
            {
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(req.sheet_no) ? "" : req.sheet_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@voucher_no",  Value = string.IsNullOrWhiteSpace(req.voucher_no) ? "" : req.voucher_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar,ParameterName = "@branch_no", Value = string.IsNullOrWhiteSpace(req.branch_no) ? "" : req.branch_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@supcust_no",  Value = string.IsNullOrWhiteSpace(req.supcust_no) ? "" : req.supcust_no},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@oper_id",  Value = string.IsNullOrWhiteSpace(req.oper_id) ? "" : req.oper_id},
                new DbPars() {SqlDbType = SqlDbType.DateTime, ParameterName = "@oper_date",  Value = string.IsNullOrWhiteSpace(req.oper_date)|| req.oper_date.ToLower()=="null"? null : (object)req.oper_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@order_man",  Value = string.IsNullOrWhiteSpace(req.order_man) ? "" : req.order_man},
                new DbPars() {SqlDbType = SqlDbType.Decimal, ParameterName = "@total_amt", Value = req.total_amt},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@approve_oper", Value = string.IsNullOrWhiteSpace(req.approve_oper) ? "" : req.approve_oper},
                new DbPars() {SqlDbType = SqlDbType.DateTime, ParameterName = "@approve_date", Value = string.IsNullOrWhiteSpace(req.approve_date)|| req.approve_date.ToLower()=="null"? null : (object)req.approve_date},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@approve_flag", Value = string.IsNullOrWhiteSpace(req.approve_flag) ? "" : req.approve_flag},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@memo", Value = string.IsNullOrWhiteSpace(req.memo) ? "" : req.memo},
                new DbPars() {SqlDbType = SqlDbType.VarChar, ParameterName = "@up_flag",Value = string.IsNullOrWhiteSpace(req.up_flag) ? "" : req.up_flag},
            };
            // ProcessRMType.SQL runs the built text as a command instead of naming a stored
            // procedure.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), pars);
        }
    }
}
