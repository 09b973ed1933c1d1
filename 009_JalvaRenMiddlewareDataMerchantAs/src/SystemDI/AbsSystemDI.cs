/*
 * Provides system-setting data access whose database depends on the configured product code.
 * Create returns a subclass that overrides GetDBHelper, and the shared methods here call
 * GetDBHelper again on every query. GetSystemList and InitSystemList both run the stored procedure
 * ma_pr_get_system_list, and InitSystemList copies its first result table into a SQLite file as
 * table SysSetting. GetConfigValue reads one sys_var_value from sys_t_system by key.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.Global;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SystemDI
{
    public class AbsSystemDI
    {
        /// <summary>
        /// Product code "15" yields SystemXWZXDI bound to CustId; every other code yields
        /// SystemDefaultDI, and CustId is then not used.
        /// </summary>
        public static AbsSystemDI Create(string CustId)
        {
            AbsSystemDI obj = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                obj = new SystemXWZXDI(CustId);
            }
            else
            {
                obj = new SystemDefaultDI();
            }
            return obj;
        }
        /// <summary>
        /// Returns null here, so the query methods below work only on subclass instances such as
        /// those Create returns.
        /// </summary>
        public virtual AbsHelper GetDBHelper()
        {
            return null;
        }
        public ReturnModel<DataSet> GetSystemList(MaPrGetSystemListReq req)
        {
            DbPars[] parsArr = new DbPars[] { };
            // Empty parameter array with timeout argument "0", whereas InitSystemList passes
            // CommData.SQLTimeOut2.
            var result = this.GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_system_list", parsArr, "0");
            return result;
        }
        public void InitSystemList(string sqliteDbPath)
        {
            try
            {
                DbPars[] parsArr = new DbPars[] { };
                var result = GetDBHelper().SelectSqlByDataSet(ProcessRMType.SqlStore, "ma_pr_get_system_list", parsArr, CommData.SQLTimeOut2);
                // Only Tables[0] is copied into SysSetting. If the query yields no data, this step
                // throws, and the catch logs the error and rethrows it.
                SqliteHelper.Create(sqliteDbPath, result.Data.Tables[0], "SysSetting").InitDB();
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "   InitSystemList  :", "InitSystemList ex:" + ex.Message + "," + ex.StackTrace);
                throw ex;
            }
        }

        public string GetConfigValue(string key)
        {
            // A null key is sent as an empty string.
            DbPars[] parsArr = new DbPars[] {
                new DbPars{ SqlDbType=SqlDbType.VarChar,ParameterName="@sys_var_id",Value=key ?? ""}
            };
            var result = GetDBHelper().Query(ProcessRMType.SQL, @"select sys_var_value from sys_t_system where sys_var_id = @sys_var_id ", parsArr);
            return result.Data.ToString();
        }

    }
}
