/*
 * Carries out device-side transfer sheet work against the default database helper. The two approve
 * methods put the operator id and sheet number into VarChar parameters and run one named stored
 * procedure through ProcessTransHelper. They then return a success ReturnModel. The list method
 * passes six filters to a stored procedure and returns the DataSet it yields. Null or blank inputs
 * are turned into empty strings before they reach any procedure.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using System.Collections.Generic;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.TransferDI
{
    /// <summary>
    /// 设备端一收一支业务
    /// </summary>
    public class TransferYSZYDI : AbsTransferDI
    {
        /// <summary>
        /// The other methods call this each time they need a connection string or a query, so
        /// switching databases means changing only this line.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        /// <summary>
        /// 审批入库单
        /// </summary>
        /// <param name="operId">门店id</param>
        /// <param name="sheetNo">单据编号</param>
        public override ReturnModel<string> ApproveTransferin(string operId, string sheetNo)
        {
            // Null, empty or whitespace-only values are sent as "" rather than null, so an operId
            // of "  " reaches the procedure as an empty string.
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value = string.IsNullOrWhiteSpace(operId)?"" : operId},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@SheetNo",Value = string.IsNullOrWhiteSpace(sheetNo)?"" : sheetNo},
            };
            ReturnModel<string> result = new ReturnModel<string>();
            // The dictionary maps a procedure name to its parameters; with a single entry,
            // ma_pr_approve_transferin is the only procedure ProcessTrans runs here.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]>() { { "ma_pr_approve_transferin", pars } });
            // The result is built only after ProcessTrans returns, so an exception from it
            // propagates instead of producing this result. Reflection adds the class name and
            // "ApproveTransferin" to the result.
            return result.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// 审批出库单
        /// </summary>
        /// <param name="operId">门店id</param>
        /// <param name="sheetNo">单据编号</param>
        /// <returns></returns>
        public override ReturnModel<string> ApproveTransferout(string operId, string sheetNo)
        {
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value = string.IsNullOrWhiteSpace(operId)?"" : operId},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@SheetNo",Value = string.IsNullOrWhiteSpace(sheetNo)?"" : sheetNo},
            };
            ReturnModel<string> result = new ReturnModel<string>();
            // Same flow as ApproveTransferin, but the dictionary's single entry names
            // ma_pr_approve_transferout.
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]>() { { "ma_pr_approve_transferout", pars } });
            return result.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(GetType().ToString(), System.Reflection.MethodInfo.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// 查询出库单列表
        /// </summary>
        /// <param name="beginDate">开始日期</param>
        /// <param name="endDate">结束日期</param>
        /// <param name="operId">出库方</param>
        /// <param name="BranchId">门店id,主要用于查询审批通过的出库单，肯定是设备端同步过来的出库单</param>
        /// <param name="BranchIdDb">分公司，主要用于设备端查询出库单</param>
        /// <param name="SheetType">需要查询的单据类型</param>
        /// <returns></returns>
        public override ReturnModel<DataSet> GetTransferoutList(string beginDate, string endDate, string operId, string BranchId,
            string BranchIdDb, string SheetType)
        {
            // Dates are passed as plain strings with no parsing here, so their format is left to
            // ma_pr_get_transferout_list.
            DbPars[] pars = new DbPars[]
            {
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@begin_date",Value = string.IsNullOrWhiteSpace(beginDate)?"" : beginDate},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@end_date",Value = string.IsNullOrWhiteSpace(endDate)?"" : endDate},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@OperId",Value = string.IsNullOrWhiteSpace(operId)?"" : operId},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@BranchId",Value = string.IsNullOrWhiteSpace(BranchId)?"" : BranchId},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@BranchIdDb",Value = string.IsNullOrWhiteSpace(BranchIdDb)?"" : BranchIdDb},
                new DbPars(){SqlDbType = SqlDbType.VarChar,Size=500,ParameterName="@SheetType",Value = string.IsNullOrWhiteSpace(SheetType)?"" : SheetType},
            };
            // ProcessRMType.SqlStore has the name run as a stored procedure, and its DataSet is
            // returned without further handling.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_transferout_list", pars, "0");
        }
    }
}
