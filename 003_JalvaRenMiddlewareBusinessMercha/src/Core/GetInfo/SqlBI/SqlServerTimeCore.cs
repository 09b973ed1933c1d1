/*
 * Returns the SQL Server time as a string through the SqlServerTimeDI singleton. It passes the
 * whole request along and turns exceptions into the returned model.
 */
using JalvaRen.Middleware.Business.MerchantAssistant.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MerchantAssistant.SqlDI;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.Model.MerchantAssistant.RespDTO;
using JalvaRen.Middleware.REST.Util;
using System;
namespace JalvaRen.Middleware.Business.MerchantAssistant.Core.GetInfo.SqlBI
{
    /// <summary>
    /// 获取Sql Server时间类
    /// </summary>
    public class SqlServerTimeCore : BaseBLL
    {
        static SqlServerTimeCore instanse;
        /// <summary>
        /// Created on first access of Instance and shared afterward.
        /// </summary>
        public static SqlServerTimeCore Instance { get { if (instanse == null) instanse = new SqlServerTimeCore(); return SqlServerTimeCore.instanse; } }

        /// <summary>
        /// 获取Sql Server时间
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public ReturnModel<string> GetSqlServerTime(SqlServerTimeReq req)
        {
            // Data starts as an empty string for the error path.
            ReturnModel<string> r = new ReturnModel<string>() { Data = "" };
            try
            {
                // The whole req goes to the data layer, whose model replaces r and is returned
                // unchanged.
                r = SqlServerTimeDI.Instance.GetSqlServerTime(req);
                return r;
            }
            catch (Exception ex)
            {
                // Errors are reported by ResultException changing r by ref, not by throwing.
                DBHelper.Instance.ResultException(ref r, "", ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                return r;
            }
        }

    }
}
