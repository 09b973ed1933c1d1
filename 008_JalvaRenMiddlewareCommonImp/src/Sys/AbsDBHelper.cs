/*
 * Shared base for data-access helpers built on AbstractResult. It deletes draft rows from a named
 * table through the overridable ProcessRM and writes parameter lists to the Pda log. It also wraps
 * list or string query results into ReturnModel objects as either success or not-found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using JalvaRen.Middleware.Common.Component.Data;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.REST.Util;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Model.Data;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    public class AbsDBHelper: AbstractResult
    {
        /// <summary>
        /// Delete hands its SQL to this method; the base version returns null, so without an
        /// override Delete returns null.
        /// </summary>
        public virtual ReturnModel<string> ProcessRM(ProcessRMType type, string sqlOrSqlStore, DbPars[] pars, DbModelType dbModeltype = DbModelType.SqlServerSP, string custId = "")  
        {
            return null;
        }

        /// <summary>
        /// 删除临时表草稿单
        /// </summary>
        /// <param name="sheet_no"></param>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public ReturnModel<string> Delete(string sheet_no, string tablename)
        {
            var ret = new ReturnModel<string>() { Data = "" };
            var strSql = new StringBuilder();
            try
            {
                // The table name cannot be a SQL parameter, so it is checked against letters,
                // digits, underscore, '#', '.' and brackets, which admits names like #tmp or
                // dbo.[draft]; a failing name is logged and ret is returned with empty Data and
                // nothing deleted.
                if (string.IsNullOrWhiteSpace(tablename) || !Regex.IsMatch(tablename, @"^[A-Za-z0-9_#\.\[\]]+$"))
                {
                    LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "invalid tablename:" + tablename);
                    return ret;
                }
                strSql.Append("delete from   " + tablename );
                // '1=1' lets each following condition start with 'and'; sheet_no goes in as a
                // VarChar(50) parameter rather than as text.
                strSql.Append(" where 1=1 ");
                strSql.Append("and sheet_no=@sheet_no");
                var parameters = new DbPars[] 
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@sheet_no", Value = sheet_no }
                };

                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheet_no + ", tablename:" + tablename);
                return this.ProcessRM(ProcessRMType.SQL, strSql.ToString(), parameters, DbModelType.SqlServerSP);
            }
            catch (Exception ex)
            {
                // ret is passed to ResultException with the SQL text and the type and method
                // names, then the exception is rethrown, so callers get the exception rather than
                // ret.
                ResultException(ref ret, strSql.ToString(), ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="tilte"></param>
        /// <param name="parmStr"></param>
        /// <param name="dbPars"></param>
        public void LogBaseDAL(string tilte, string parmStr, DbPars[] dbPars)
        {
            if (dbPars !=null)
            {
                var sbPars=new StringBuilder();
                if (dbPars != null)
                {
                    foreach (var item in dbPars)
                    {
                        // Pairs are appended with no separator, so @a=1 and @b=2 are logged as
                        // '@a=1@b=2'.
                        sbPars.Append(string.Format("{0}={1}", item.ParameterName, item.Value));
                    }
                }
                LogWriter.Current.WriteText(AllowLogType.Pda, tilte + ":" + parmStr, "dbPars:" + sbPars.ToString());
            }
            else
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, tilte + ":" + parmStr, "dbPars is null");
            }
        }

        public void GetListResult<T1>(ref ReturnModel<List<T1>> result, List<T1> ret)
        {
            // A null result is replaced with a new model before use; because result is passed by
            // ref, the caller's variable receives it.
            if (result == null)
            {
                result = new ReturnModel<List<T1>> { Data = new List<T1>() };
            }
            // A null list and an empty list both take the not-found branch, which puts an empty
            // list and count 0 into result; a list of 3 records yields SuccessResult6(3).
            if (ret != null && ret.Count > 0)
            {
                result.SuccessResult1().SuccessResult2(ret).SuccessResult3("GetListResult<T1> 执行成功").SuccessResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).SuccessResult5("成功").SuccessResult6(ret.Count);
            }
            else
            {
                result.CommonResult1(ReturnEnum.FW2_NOT_FOUND).CommonResult2(new List<T1>()).CommonResult3("返回记录为空").CommonResult4(this.GetType().ToString(), MethodBase.GetCurrentMethod().Name).CommonResult5("返回记录为空").CommonResult6(0);
            }
        }
        
        protected void GetStringResult(ref ReturnModel<string> result,string ret)
        {
            if (result == null)
            {
                result = new ReturnModel<string> { Data = "" };
            }
            // Whitespace-only text counts as not found; unlike GetListResult, the success path
            // sets only the data, and the not-found path reports the fixed names BaseDaL.cs and
            // GetStringResult instead of the runtime type.
            if (!string.IsNullOrWhiteSpace(ret))
            {
                result.SuccessResult2(ret);
            }
            else
            {
                result.CommonResult1(ReturnEnum.FW2_NOT_FOUND).CommonResult2("").CommonResult3("返回记录为空").CommonResult4("BaseDaL.cs", "GetStringResult").CommonResult5("");
            }
        }
    }
}
