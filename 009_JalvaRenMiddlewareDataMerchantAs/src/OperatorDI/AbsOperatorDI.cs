/*
 * Reads operator (staff) records, operator grants and cashier shift-summary data through stored
 * procedures, and either returns them to the caller or copies them into a local SQLite file.
 * Create picks the subclass from the configured product code. Each query method calls the virtual
 * GetDBHelper every time, so the subclass decides the database: the shared default one, or a
 * connection built from CustId. The two Init methods fetch with a longer timeout and pass the
 * first result table to a SQLite helper under a fixed table name, logging and rethrowing any
 * failure.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO.MerchantAssistant2;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Collections.Generic;
using System.Data;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;

namespace JalvaRen.Middleware.Data.MerchantAssistant.OperatorDI
{
    /// <summary>
    /// Operator (staff) and grant data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsOperatorDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // Every query method dereferences this helper, so on a plain AbsOperatorDI they fail
            // with a NullReferenceException; instances should come from Create.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsOperatorDI Create(string CustId)
        {
            AbsOperatorDI di = null;
            // The setting is read on every Create call, and only the exact string "15" selects the
            // CustId-bound class. For example, "15" gives OperatorXWZXDI(CustId), while "16" or ""
            // gives OperatorDefaultDI and ignores CustId.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new OperatorXWZXDI(CustId);
            }
            else
            {
                di = new OperatorDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 操作员（按行版本增量）
        /// </summary>
        public virtual ReturnModel<DataSet> GetOperatorList(string branchNo, string rowVersion)
        {
            // Both values go to the procedure exactly as given, null included; this method does
            // not substitute "" the way InitOperatorList does.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_operator_list", pars);
        }

        /// <summary>
        /// 操作员（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetOperatorListResp>> GetOperatorList2(string branchNo, string rowVersion)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
            };
            // Uses the same procedure and parameters as GetOperatorList, but the rows are mapped
            // to MaPrGetOperatorListResp objects instead of being returned as a DataSet.
            return GetDBHelper().GetRMList<MaPrGetOperatorListResp>(ProcessRMType.SqlStore, "ma_pr_get_operator_list", pars);
        }

        /// <summary>
        /// 操作员权限
        /// </summary>
        public virtual ReturnModel<List<MaPrGetOperGrantResp>> GetOperGrant(string branchNo, string appVersion)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@app_version", Value = appVersion },
            };
            // The caller's appVersion is passed through here, whereas InitOperGrant always sends
            // "".
            return GetDBHelper().GetRMList<MaPrGetOperGrantResp>(ProcessRMType.SqlStore, "ma_pr_get_oper_grant", pars);
        }

        /// <summary>
        /// 收银员交班汇总
        /// </summary>
        public virtual ReturnModel<DataSet> GetOperBatchSum(string branchId, string operDate, string operId)
        {
            // These parameter names are PascalCase, unlike the snake_case names of the operator
            // procedures; each name is sent as written and has to match what its procedure
            // declares.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperDate", Value = operDate },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_oper_batchsum", pars);
        }

        /// <summary>
        /// 交班汇总的收银员
        /// </summary>
        public virtual ReturnModel<DataSet> GetOperBatchsumCashierList(string branchId, string operId, string showAll)
        {
            // showAll is sent as a string, not a bit, so the procedure decides which text values
            // count as true.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ShowAll", Value = showAll },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_oper_batchsum_cashier_list", pars);
        }

        /// <summary>
        /// Copies the operator list for a branch into the SQLite file at sqliteDbPath as the table
        /// "Operator".
        /// </summary>
        public void InitOperatorList(string sqliteDbPath, string branchNo, string rowVersion)
        {
            try
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo ?? "" },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                };
                // Passes CommData.SQLTimeOut2 as the timeout, which the query methods above do not
                // pass.
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_operator_list", pars, CommData.SQLTimeOut2);
                // Only Tables[0] is used. If result.Data is null or has no tables, this throws and
                // is handled by the catch below.
                OperatorHelper.Create(sqliteDbPath, result.Data.Tables[0], "Operator").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitOperatorList  :", "InitOperatorList ex:" + ex.Message + "," + ex.StackTrace);
                // Rethrows after logging, so the caller still sees the failure and no partial
                // success is reported.
                throw ex;
            }
        }

        /// <summary>
        /// Copies the grant rows for a branch into the SQLite file at sqliteDbPath as the table
        /// "OperGrant".
        /// </summary>
        public void InitOperGrant(string sqliteDbPath, string branchNo)
        {
            try
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo ?? "" },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@app_version", Value = "" },
                };
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_oper_grant", pars, CommData.SQLTimeOut2);
                // Uses SqliteHelper, while the operator list uses OperatorHelper; both receive the
                // same path, table and name arguments.
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "OperGrant").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitOperGrant  :", "InitOperGrant ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class OperatorDefaultDI : AbsOperatorDI
    {
        public override AbsHelper GetDBHelper()
        {
            // Returns a new default helper on each call; none is cached on the instance.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class OperatorXWZXDI : AbsOperatorDI
    {
        /// <summary>
        /// GetDBHelper reads CustId on every call, so changing this property redirects later
        /// queries on the same instance.
        /// </summary>
        public string CustId { get; set; }
        public OperatorXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is rebuilt from CustId on every call, so each query method
            // gets its own helper.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
