/*
 * Reads customer prices through the stored procedure ma_pr_get_custprice_list in two forms. One is
 * a typed, paged list for a single query; the other is a whole table copied into a mobile SQLite
 * file. Create decides once, from the configured product code, which database subclass to use.
 * Both methods ask GetDBHelper for a helper on every call. InitCustpriceList is not part of
 * ICustpriceDI, so callers need the AbsCustpriceDI type to use it.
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

namespace JalvaRen.Middleware.Data.MerchantAssistant.CustpriceDI
{
    /// <summary>
    /// Customer price data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsCustpriceDI : ICustpriceDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            // Only the two subclasses below supply a helper, so a method called on a bare
            // AbsCustpriceDI would throw NullReferenceException here.
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsCustpriceDI Create(string CustId)
        {
            AbsCustpriceDI di = null;
            // The product code is read on each Create call, so the database choice is fixed for
            // the life of each object.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new CustpriceXWZXDI(CustId);
            }
            else
            {
                di = new CustpriceDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 客户价格（分页）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetCustpriceListResp>> GetCustpriceList(string rowVersion, string itemId, string unitNo, int queryCount, string customerId, string branchNo)
        {
            // All six arguments go through unchanged. QueryCount is the only Int; the rest are
            // VarChar(500).
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = itemId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = unitNo },
                new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = queryCount },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustomerId", Value = customerId },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetCustpriceListResp>(ProcessRMType.SqlStore, "ma_pr_get_custprice_list", pars);
        }

        /// <summary>
        /// Copies the customer prices into the SQLite file at sqliteDbPath as table "CustPrice".
        /// </summary>
        public void InitCustpriceList(string sqliteDbPath, string rowVersion)
        {
            try
            {
                // Unlike GetCustpriceList, only the row version comes from the caller, with blank
                // or null turned into "". Item, unit and customer are fixed at "-1", the count at
                // 0 and the branch at an empty string.
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@RowVersion", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ItemId", Value = "-1" },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@UnitNo", Value = "-1" },
                    new DbPars() { SqlDbType = SqlDbType.Int, ParameterName = "@QueryCount", Value = 0 },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@CustomerId", Value = "-1" },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = "" },
                };
                // The DataSet form with the CommData.SQLTimeOut2 time-out is used instead of
                // GetRMList, because the raw table is what gets handed to SQLite.
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_custprice_list", pars, CommData.SQLTimeOut2);
                // Only the first result set is copied. A query whose result has null Data throws
                // here and ends up in the catch.
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "CustPrice").InitDB();
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the Pda log before the exception is rethrown,
                // so the caller still sees the failure.
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitCustpriceList  :", "InitCustpriceList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class CustpriceDefaultDI : AbsCustpriceDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class CustpriceXWZXDI : AbsCustpriceDI
    {
        public string CustId { get; set; }
        public CustpriceXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            // The connection string is looked up from CustId each time a method asks for the
            // helper.
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
