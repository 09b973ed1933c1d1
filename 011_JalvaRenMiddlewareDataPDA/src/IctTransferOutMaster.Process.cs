/*
 * Handles the master record of a transfer-out sheet in two ways. Process hands a sheet number to
 * the stored procedure pda_pr_insert_transfer_out, and Insert writes one row into
 * ic_t_transfer_out_master with a parameterized INSERT. Both key the sheet by sheet_no, the same
 * column the detail class writes, and both return the helper's ReturnModel<string>.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using System.Linq;
using System.Text;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 调拨出库单主表
    /// </summary>
    public class IctTransferOutMaster:SuperDAl
    {
        /// <summary>
        /// 上传调拨出库单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <returns></returns>
        public ReturnModel<string> Process(string sheet_no)
        {
            // The sheet number is the only input; a null or blank value is sent as an empty string
            // of VarChar size 50, so the call still runs.
            DbPars[] parm ={
                           new DbPars() { SqlDbType = SqlDbType.VarChar,Size=50, ParameterName = "@sheet_no", Value = string.IsNullOrWhiteSpace(sheet_no)?"":sheet_no }
                          };

            // SqlStore runs pda_pr_insert_transfer_out as a stored procedure; any reading of other
            // tables for this sheet happens inside that procedure.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, "pda_pr_insert_transfer_out", parm);
        }
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> Insert(IctTransferOutMasterRequest req)
        {
            // Only constant SQL text is appended; request values travel as parameters.
            StringBuilder strSql = new StringBuilder();
            // Fourteen columns are listed here, and the VALUES list must name its placeholders in
            // the same order, so a new column needs an entry in both lists and in the parameter
            // array.
            strSql.Append("INSERT INTO [ic_t_transfer_out_master]([sheet_no],[voucher_no],[branch_no],\r\n                                    [d_branch_no],[oper_id],[oper_date],[order_man],[total_amt],[approve_oper],[approve_date],\r\n                                    [approve_flag],[memo],[trans_no],[up_flag])");
            strSql.Append(" values (");
            // The embedded line breaks and spaces are only SQL whitespace.
            strSql.Append("@sheet_no,@voucher_no,@branch_no,\r\n                      @d_branch_no, @oper_id, @oper_date, @order_man,\r\n                      @total_amt, @approve_oper, @approve_date, @approve_flag, @memo, @trans_no,@up_flag)");
            // Every parameter is typed VarChar with no Size. Text fields map null or blank to an
            // empty string, but total_amt is passed through as it is, without that check. Dates
            // and flags such as oper_date, approve_date, approve_flag and up_flag are sent as
            // strings here.
            DbPars[] parm={
			            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@sheet_no",Value=string.IsNullOrWhiteSpace(req.sheet_no)?"":req.sheet_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@voucher_no",Value=string.IsNullOrWhiteSpace(req.voucher_no)?"":req.voucher_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@branch_no",Value=string.IsNullOrWhiteSpace(req.branch_no)?"":req.branch_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@d_branch_no",Value=string.IsNullOrWhiteSpace(req.d_branch_no)?"":req.d_branch_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@oper_id",Value=string.IsNullOrWhiteSpace(req.oper_id)?"":req.oper_id},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@oper_date",Value=string.IsNullOrWhiteSpace(req.oper_date)?"":req.oper_date},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@order_man",Value=string.IsNullOrWhiteSpace(req.order_man)?"":req.order_man},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@total_amt",Value=req.total_amt},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@approve_oper",Value=string.IsNullOrWhiteSpace(req.approve_oper)?"":req.approve_oper},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@approve_date",Value=string.IsNullOrWhiteSpace(req.approve_date)?"":req.approve_date},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@approve_flag",Value=string.IsNullOrWhiteSpace(req.approve_flag)?"":req.approve_flag},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@memo",Value=string.IsNullOrWhiteSpace(req.memo)?"":req.memo},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@trans_no",Value=string.IsNullOrWhiteSpace(req.trans_no)?"":req.trans_no},
		            		new DbPars(){ SqlDbType=SqlDbType.VarChar,ParameterName="@up_flag",Value=string.IsNullOrWhiteSpace(req.up_flag)?"":req.up_flag}            };
            // ProcessRMType.SQL executes the built INSERT as plain text.
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, strSql.ToString(), parm);
        }
    }
}
