/*
 * Runs sales approval stored procedures and a sales-order lookup, each against a fresh default
 * database helper. The three approve methods build the same pair of VarChar(500) parameters and
 * hand a single procedure name to ProcessTransHelper, which runs it in a transaction on the
 * helper's connection string. Once ProcessTrans returns, each builds its result by chaining
 * SuccessResult1 to SuccessResult6 on an empty ReturnModel. GetSalesOrderInfo instead returns the
 * helper's DataSet directly.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SalesDI
{
    /// <summary>
    /// Sales data access bound to the default database; the overridden methods depend on
    /// GetDBHelper.
    /// </summary>
    class SalesYSZYDI : AbsSalesDI
    {
        /// <summary>
        /// A new default helper is created on each call; the approve methods use only its ConnStr.
        /// </summary>
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }

        public override ReturnModel<string> ApproveSales(string operId, string sheetNo)
        {
            // Null or whitespace ids become "", so neither parameter value reaches the procedure
            // as null.
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo},
            };
            // Starts empty and is filled only by the success chain in the return statement.
            var rm = new ReturnModel<string>();

            //开启事物
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]>()
           {
               {"ma_pr_approve_sales", dbPars},
           });

            //成功
            return rm.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// Same flow as ApproveSales; only the procedure name differs.
        /// </summary>
        public override ReturnModel<string> ApproveSalesOrder(string operId, string sheetNo)
        {
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo},
            };
            var rm = new ReturnModel<string>();

            //开启事物
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]>()
           {
               {"ma_pr_approve_sales_order", dbPars},
           });
            //成功
            return rm.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// Same flow as ApproveSales, run against the sales-return approval procedure.
        /// </summary>
        public override ReturnModel<string> ApproveSalesReturn(string operId, string sheetNo)
        {
            DbPars[] dbPars =
            {
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = string.IsNullOrWhiteSpace(operId) ? "" : operId},
                new DbPars {SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SheetNo", Value = string.IsNullOrWhiteSpace(sheetNo) ? "" : sheetNo},
            };
            var rm = new ReturnModel<string>();

            //开启事物
            ProcessTransHelper.Create(GetDBHelper().ConnStr).ProcessTrans(new Dictionary<string, DbPars[]>()
           {
               {"ma_pr_approve_sales_return", dbPars},
           });
            //成功
            return rm.SuccessResult1().SuccessResult2("成功").SuccessResult3("成功").SuccessResult4(GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5(1).SuccessResult6(1);
        }

        /// <summary>
        /// Unlike the approve methods, SheetNo and SheetType are passed as given, with no
        /// replacement of null or whitespace.
        /// </summary>
        public override ReturnModel<DataSet> GetSalesOrderInfo(MaPrGetSalesOrderInfoReq req)
        {
            DbPars[] dbPars = {
                new DbPars(){SqlDbType = SqlDbType.VarChar, Size = 500,ParameterName = "@sheet_no", Value =req.SheetNo},
                new DbPars(){SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_type", Value = req.SheetType},
            };
            // Runs the stored procedure through SelectSqlByDataSet and returns its ReturnModel
            // unchanged.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_sales_order_info", dbPars, "0");
        }
    }
}
