/*
 * A base class whose Delete removes every row of a named table that has a given sheet_no. The
 * statement text is built from the table name, and sheet_no is bound as a parameter.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using JalvaRen.Middleware.REST.Util;
using System.Data;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;

namespace JalvaRen.Middleware.Data.PDA
{
    public class SuperDAl
    {
        public ReturnModel<string> Delete(string sheet_no, string tablename)
        {
            ReturnModel<string> rtvResult = new ReturnModel<string> { Data = "" };
            StringBuilder sb = new StringBuilder();
            try
            {
                // The table name is concatenated into the SQL text, so it may hold only letters,
                // digits, underscores, dots and square brackets. For example,
                // "[ic_t_cancel_order_detail]" passes, while "t; x" or an empty name throws an
                // ArgumentException.
                if (string.IsNullOrEmpty(tablename) || !Regex.IsMatch(tablename, @"^[A-Za-z0-9_\.\[\]]+$"))
                    throw new ArgumentException("invalid table name", "tablename");
                sb.Append("delete from   " + tablename);
                sb.Append(" where 1=1 ");
                sb.Append("and sheet_no=@sheet_no");
                DbPars[] paras = new DbPars[]
                {
                    new DbPars {SqlDbType = SqlDbType.VarChar, Size=50, ParameterName ="@sheet_no",Value= sheet_no }
                };
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheet_no + ", tablename:" + tablename);
                return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sb.ToString(), paras);
            }
            catch (Exception ex)
            {
                // Failures, including an invalid name, are recorded through ResultException and
                // then rethrown. Callers therefore see an exception rather than a ReturnModel.
                DBHelper.Instance.ResultException(ref rtvResult, sb.ToString(), ex, this.GetType().ToString(), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw ex;
            }

        }

    }
}
