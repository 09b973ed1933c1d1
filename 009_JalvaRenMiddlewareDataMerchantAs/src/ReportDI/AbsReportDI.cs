/*
 * Supplies report screens with data: fixed report procedures for group setup, query conditions,
 * item stock, per-branch stock, item info and promotions, plus a generic entry that runs any
 * procedure the caller names. Create chooses the subclass by product code, and that subclass
 * supplies the database. The base class has no database of its own, so the methods work only on an
 * instance made by Create or by a subclass. Each call builds VarChar parameters, asks GetDBHelper
 * for a helper, and returns either a DataSet or rows mapped to a response type.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.ReportDI
{
    /// <summary>
    /// Report data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsReportDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // A bare AbsReportDI returns null here, so any query method called on it throws
            // NullReferenceException when it calls GetDBHelper(). Unlike the other data classes,
            // this one does not derive from DeleteBaseDI.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsReportDI Create(string CustId)
        {
            AbsReportDI di = null;
            // Only the exact string "15" selects the customer database. Any other value, null
            // included, falls to the default.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new ReportXWZXDI(CustId);
            }
            else
            {
                di = new ReportDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 报表分组设置
        /// </summary>
        public virtual ReturnModel<DataSet> GetReportGroupSet(MaPrReportGroupSetReq req)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = req.OperId },
            };
            // The group setup is fetched per operator, and the DataSet holds whatever tables the
            // procedure returns.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_report_group_set", pars);
        }

        /// <summary>
        /// 报表查询条件
        /// </summary>
        public virtual ReturnModel<DataSet> GetReportGroupCondition(MaPrReportGroupConditionReq req)
        {
            // Both names are sent as given, with no trimming or defaults applied in this code.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ReportGroupName", Value = req.ReportGroupName },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ReportName", Value = req.ReportName },
            };
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_report_group_condition", pars);
        }

        /// <summary>
        /// 商品库存报表
        /// </summary>
        public virtual ReturnModel<List<MaPrReportItemstockResp>> ReportItemstock(string itemId, string branchId, string itemClsId, string supNo, string itemIdTemp, string pageSize, string barcode, string itemBrand, string status, string computer, string stockQty)
        {
            // All eleven filters are sent as VarChar strings, page size and stock quantity
            // included. Callers pass numbers already formatted as text, and any conversion happens
            // inside the procedure.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemClsId", Value = itemClsId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@SupNo", Value = supNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemIdTemp", Value = itemIdTemp },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@PageSize", Value = pageSize },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = barcode },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemBrand", Value = itemBrand },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Status", Value = status },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Computer", Value = computer },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@StockQty", Value = stockQty },
            };
            // GetRMList maps the result rows onto MaPrReportItemstockResp.
            return GetDBHelper().GetRMList<MaPrReportItemstockResp>(ProcessRMType.SqlStore, "ma_pr_report_itemstock", pars);
        }

        /// <summary>
        /// 商品各门店库存
        /// </summary>
        public virtual ReturnModel<List<MaPrReportItemstockBranchResp>> ReportItemstockBranch(string itemId, string operId, string barcode)
        {
            // Both ItemId and Barcode are sent as given, together with the operator.
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = barcode },
            };
            return GetDBHelper().GetRMList<MaPrReportItemstockBranchResp>(ProcessRMType.SqlStore, "ma_pr_report_itemstock_branch", pars);
        }

        /// <summary>
        /// 商品信息报表
        /// </summary>
        public virtual ReturnModel<DataSet> ReportIteminfo(string itemId, string branchId, string barcode)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@Barcode", Value = barcode },
            };
            // Unlike the stock reports, this one returns the raw DataSet, so callers read it by
            // column name.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_report_iteminfo", pars);
        }

        /// <summary>
        /// 商品促销报表
        /// </summary>
        public virtual ReturnModel<List<MaPrReportItemspecResp>> ReportItemspec(string itemId, string operId, string branchId)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@OperId", Value = operId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchId", Value = branchId },
            };
            // GetRMList maps the promotion rows onto MaPrReportItemspecResp.
            return GetDBHelper().GetRMList<MaPrReportItemspecResp>(ProcessRMType.SqlStore, "ma_pr_report_itemspec", pars);
        }

        /// <summary>
        /// Runs the report procedure named by the request.
        /// </summary>
        public ReturnModel<DataSet> GetReportGroupDataCommon(string proName, DbPars[] pars)
        {
            // The procedure name and the parameter array come straight from the caller and are
            // passed on unchanged, so the caller must build parameters that match that procedure.
            // The extra "1" argument is the only difference from the fixed report calls. The
            // method is not virtual, so subclasses cannot replace it.
            return GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, proName, pars, "1");
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class ReportDefaultDI : AbsReportDI
    {
        public override AbsHelper GetDBHelper()
        {
            // CreateDefaultDBHelper is called again each time a report method runs.
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class ReportXWZXDI : AbsReportDI
    {
        /// <summary>
        /// Read on every GetDBHelper call, so changing it after construction sends later reports to
        /// another customer's database.
        /// </summary>
        public string CustId { get; set; }
        public ReportXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId for every call, and the helper is
            // built on that string.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
