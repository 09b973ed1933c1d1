/*
 * Executes a caller-supplied SQL command text on a fresh connection, passing 600 to ExecuteSqlCmd
 * with it, and logs any failure instead of passing it on.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using System;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 脚本执行器 
    /// </summary>
    public class DataScriptImp : IDataScript
    {
        /// <summary>
        /// 脚本执行器
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="dbConfig"></param>
        public void ScriptCmd(string sqlCmd, string dbConfig = null)
        {
            string connStr = "";
            try
            {
                using (var io = new DbInstance().CreateMsSqlInstance())
                {
                    // A null dbConfig selects the cached default connection string; any other
                    // value, including an empty one, is used as given.
                    connStr = dbConfig == null ? SystemCacheHelper.Current.ConnectionString : dbConfig;
                    io.ConnectString = connStr;
                    io.Open();
                    io.ExecuteSqlCmd(sqlCmd, 600);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Open, ends up here and is written to the Pda
                // log along with the command text, stack trace and message. The caller gets no
                // error and cannot tell success from failure.
                LogWriter.Current.WriteText(AllowLogType.Pda, "JalvaRen.Middleware.Data.MsSql.Imp.DataScriptImp", "错误：" + sqlCmd + "\n" + ex.StackTrace + ex.Message);
            }
        }
    }
}
