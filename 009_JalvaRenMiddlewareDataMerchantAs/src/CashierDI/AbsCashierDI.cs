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

namespace JalvaRen.Middleware.Data.MerchantAssistant.CashierDI
{
    /// <summary>
    /// Cashier data access. Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsCashierDI : ICashierDI
    {
        /// <summary>
        /// Subclasses return the database of their edition.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }

        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsCashierDI Create(string CustId)
        {
            AbsCashierDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new CashierXWZXDI(CustId);
            }
            else
            {
                di = new CashierDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// 收银员（按行版本增量）
        /// </summary>
        public virtual ReturnModel<List<MaPrGetCashierResp>> GetCashierList(string rowVersion, string branchNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = rowVersion },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo },
            };
            return GetDBHelper().GetRMList<MaPrGetCashierResp>(ProcessRMType.SqlStore, "ma_pr_get_cashier_list", pars);
        }

        /// <summary>
        /// 注册收银设备，返回设备状态；未注册成功时为空
        /// </summary>
        public string RegeditCash(string imei)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@IMEI", Value = imei ?? "" },
            };
            return GetDBHelper().GetModelStr(ProcessRMType.SqlStore, "ma_pr_regedit_cash", pars);
        }

        /// <summary>
        /// Copies the cashiers of branchNo into the SQLite file at sqliteDbPath as table
        /// "PosCashier".
        /// </summary>
        public void InitCashier(string sqliteDbPath, string rowVersion, string branchNo)
        {
            try
            {
                DbPars[] pars = {
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@row_version", Value = string.IsNullOrWhiteSpace(rowVersion) ? "" : rowVersion },
                    new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@branch_no", Value = branchNo ?? "" },
                };
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_cashier_list", pars, CommData.SQLTimeOut2);
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "PosCashier").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitCashier  :", "InitCashier ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class CashierDefaultDI : AbsCashierDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class CashierXWZXDI : AbsCashierDI
    {
        public string CustId { get; set; }
        public CashierXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
