/*
 * Builds and runs single-table DELETE statements keyed on a document number. Each factory sets the
 * AbsHelper to run on and returns a subclass with a preset key column: DeleteHelper1 and
 * DeleteHelper3 use "SheetNo", and DeleteHelper2 uses "sheet_no". Delete and DeleteByColumn
 * execute at once through DBHelper, while GetDeleteObj returns the SQL, parameters and connection
 * string unexecuted in a TransResp1. Table and column names are spliced into the SQL text after a
 * character check, and the document number always travels as the @sheet_no parameter.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp.Trans;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys.DB;
using JalvaRen.Middleware.REST.Util;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DeleteTableDI
{
    public class AbsDeleteHelper
    {
        /// <summary>
        /// Must be set before any delete method runs; the factories fill it.
        /// </summary>
        public AbsHelper DBHelper { get; set; }

        public virtual string KeyFiled { get; set; }
        public static AbsDeleteHelper CreateDeleteHelper1(AbsHelper helper)
        {
            return new DeleteHelper1()
            {
                DBHelper = helper
            };
        }
        public static AbsDeleteHelper CreateDeleteHelper2(AbsHelper helper)
        {
            return new DeleteHelper2()
            {
                DBHelper = helper
            };
        }
        public static AbsDeleteHelper CreateDeleteHelper3(AbsHelper helper)
        {
            return new DeleteHelper3()
            {
                DBHelper = helper
            };
        }
        /// <summary>
        /// Only word characters, dots and square brackets pass. For example, "dbo.[t_sheet]" is
        /// returned as is, while "t sheet" throws because of the space. Null or empty input skips
        /// the check and is returned unchanged.
        /// </summary>
        private static string CheckName(string name)
        {
            if (!string.IsNullOrEmpty(name) && !Regex.IsMatch(name, @"^[\w\.\[\]]+$"))
            {
                throw new Exception("invalid name:" + name);
            }
            return name;
        }
        public ReturnModel<string> Delete(string sheetNo, string tableName)
        {
            ReturnModel<string> r = new ReturnModel<string>() { Data = "" };
            StringBuilder sb = new StringBuilder();
            try
            {

                // This check throws inside the try, so an empty number also goes through
                // ResultException and the rethrow.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    throw new Exception("sheetNo单号不能为空");
                }
                // Example with DeleteHelper2 and table "t_a": the text becomes "delete from   t_a
                // where 1=1 and sheet_no=@sheet_no".
                sb.Append("delete from   " + CheckName(tableName));
                sb.Append(" where 1=1 ");
                sb.Append("and " + CheckName(KeyFiled) + "=@sheet_no");
                DbPars[] p =
                    {
                        new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no" ,Value=sheetNo }
                    };
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheetNo + ", tablename:" + tableName);
                var obj = DBHelper.ProcessRM(Common.Imp.Sys.ProcessRMType.SQL, sb.ToString(), p);
                return obj;
            }
            catch (Exception ex)
            {
                // ResultException receives r, the SQL built so far (possibly empty), the
                // exception, this type's name and the method name. r is then dropped because the
                // exception is rethrown.
                DBHelper.ResultException(ref r, sb.ToString(), ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
        public ReturnModel<string> DeleteByColumn(string sheetNo, string column, string tableName)
        {
            ReturnModel<string> r = new ReturnModel<string>() { Data = "" };
            StringBuilder sb = new StringBuilder();
            try
            {

                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    throw new Exception("sheetNo单号不能为空");
                }

                sb.Append("delete from " + CheckName(tableName));
                // The caller names the key column here and KeyFiled is not used. Example: column
                // "flow_id" and table "t_a" give "delete from t_a where flow_id=@sheet_no".
                sb.Append(" where " + CheckName(column) + "=@sheet_no");
                DbPars[] p =
                    {
                        new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no" ,Value=sheetNo }
                    };
                LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheetNo + ", tablename:" + tableName);
                var obj = DBHelper.ProcessRM(Common.Imp.Sys.ProcessRMType.SQL, sb.ToString(), p);
                return obj;
            }
            catch (Exception ex)
            {
                DBHelper.ResultException(ref r, sb.ToString(), ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw ex;
            }
        }
        public TransResp1 GetDeleteObj(string sheetNo, string tableName)
        {
            StringBuilder sb = new StringBuilder();
            // A blank number or a rejected name throws straight to the caller; nothing here passes
            // it through ResultException.
            if (string.IsNullOrWhiteSpace(sheetNo))
            {
                throw new Exception("sheetNo单号不能为空");
            }
            sb.Append("delete from   " + CheckName(tableName));
            sb.Append(" where 1=1 ");
            sb.Append("and " + CheckName(KeyFiled) + "=@sheet_no");
            DbPars[] p =
                {
                        new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@sheet_no" ,Value=sheetNo }
                    };
            LogWriter.Current.WriteText(AllowLogType.Pda, "PDA:BaseDAL Delete :", "delete ,sheet_no:" + sheetNo + ", tablename:" + tableName);
            // Nothing is executed. The caller receives the connection string, parameters and SQL
            // text with CommandType.Text, and decides when and how to run them.
            return new TransResp1()
            {
                CurrentSqlConnStr = DBHelper.ConnStr,
                Pamrs = p,
                SqlStore = sb.ToString(),
                CmdType = CommandType.Text
            };
        }

    }
    public class DeleteHelper1 : AbsDeleteHelper
    {
        public override string KeyFiled { get; set; } = "SheetNo";
    }
    public class DeleteHelper2 : AbsDeleteHelper
    {
        public override string KeyFiled { get; set; } = "sheet_no";
    }
    public class DeleteHelper3 : AbsDeleteHelper
    {
        public override string KeyFiled { get; set; } = "SheetNo";
    }
}
