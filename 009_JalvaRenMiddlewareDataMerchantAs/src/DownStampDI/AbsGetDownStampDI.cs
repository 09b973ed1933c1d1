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
using System.Linq;
using System.Data.SQLite;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.REST.Util.Enum;
using JalvaRen.Middleware.Data.MerchantAssistant.SqliteUtil;

namespace JalvaRen.Middleware.Data.MerchantAssistant.DownStampDI
{
    /// <summary>
    /// Download stamps (row versions) of the master-data tables: the server's current stamp per table, and the stamp each table of the mobile SQLite database was last built to (table SystemStamp: ParamCode is the table, ParamValue the row version). Create picks the subclass by product code, and every method runs on the database
    /// that subclass's GetDBHelper returns.
    /// </summary>
    public class AbsGetDownStampDI : DeleteBaseDI
    {
        /// <summary>
        /// Code 15 uses the CustId-specific database; every other code uses the default one.
        /// </summary>
        public static AbsGetDownStampDI Create(string CustId)
        {
            AbsGetDownStampDI di = null;
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                di = new GetDownStampXWZXDI(CustId);
            }
            else
            {
                di = new GetDownStampDefaultDI();
            }
            return di;
        }

        /// <summary>
        /// The server's current row version of tableNo. It succeeds only when the procedure
        /// returns exactly one row; otherwise the result is "no data" with Data "-1".
        /// </summary>
        public ReturnModel<string> GetDownStamp(string tableNo)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@table_No", Value = string.IsNullOrWhiteSpace(tableNo) ? "" : tableNo },
            };
            return ToStampResult(GetDBHelper().GetRMList<DownStamp>(ProcessRMType.SqlStore, "ma_pr_get_down_stamp", pars));
        }

        /// <summary>
        /// Same as GetDownStamp, narrowed to a branch, a template and a class.
        /// </summary>
        public ReturnModel<string> GetDownStampNew(string tableNo, string branchNo, string templateNo, string classId)
        {
            DbPars[] pars = {
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 50, ParameterName = "@table_No", Value = string.IsNullOrWhiteSpace(tableNo) ? "" : tableNo },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@BranchNo", Value = branchNo ?? "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@TemplateNo", Value = templateNo ?? "" },
                new DbPars() { SqlDbType = SqlDbType.VarChar, Size = 500, ParameterName = "@ClassId", Value = classId ?? "" },
            };
            return ToStampResult(GetDBHelper().GetRMList<DownStamp>(ProcessRMType.SqlStore, "ma_pr_get_down_stamp_new", pars));
        }

        private ReturnModel<string> ToStampResult(ReturnModel<List<DownStamp>> models)
        {
            ReturnModel<string> result = new ReturnModel<string>() { Data = "" };
            if (models != null && models.Data != null && models.Data.Count == 1)
            {
                return CommonDealReturnModel.Success(result, models.Data.First().row_version);
            }
            return CommonDealReturnModel.Fail(result, ((int)ReturnEnum.ReturnEmptyRecord).ToString(), "返回记录为空", "-1");
        }

        /// <summary>
        /// The row version tableName of the SQLite database at sqliteDbPath was last built to, or
        /// "-1" (build everything) when none is stored.
        /// </summary>
        public string GetCurrentRowVersion(string sqliteDbPath, string tableName)
        {
            var obj = SqliteHelper.Create(sqliteDbPath).GetSingle("select ParamValue from SystemStamp where ParamCode=@TableName",
                new SQLiteParameter("@TableName", tableName));
            return string.IsNullOrWhiteSpace(obj?.ToString()) ? "-1" : obj.ToString();
        }

        /// <summary>
        /// Stores stamp as the row version tableName of the SQLite database was built to. A blank
        /// stamp stores nothing.
        /// </summary>
        public void UpdateSystemStamp(string sqliteDbPath, string stamp, string tableName)
        {
            if (string.IsNullOrWhiteSpace(stamp))
            {
                return;
            }
            var helper = SqliteHelper.Create(sqliteDbPath);
            int rows = helper.ExecuteSql("update SystemStamp set ParamValue=@RowVersion where ParamCode=@TableName",
                new SQLiteParameter("@RowVersion", stamp), new SQLiteParameter("@TableName", tableName));
            if (rows == 0)
            {
                helper.ExecuteSql("insert into SystemStamp (ParamCode,ParamValue) values(@TableName,@RowVersion)",
                    new SQLiteParameter("@TableName", tableName), new SQLiteParameter("@RowVersion", stamp));
            }
        }

        /// <summary>
        /// Sets every table listed in SystemStamp to the server's current stamp.
        /// </summary>
        public void UpdateSystemStamp(string sqliteDbPath)
        {
            var tables = new List<string>();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + sqliteDbPath))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select ParamCode from SystemStamp", conn))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tables.Add(reader[0].ToString());
                    }
                }
            }
            foreach (var table in tables)
            {
                var stamp = GetDownStamp(table);
                if (stamp != null && stamp.Success)
                {
                    UpdateSystemStamp(sqliteDbPath, stamp.Data, table);
                }
            }
        }
    }

    /// <summary>
    /// Uses the shared default database.
    /// </summary>
    public class GetDownStampDefaultDI : AbsGetDownStampDI
    {
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateDefaultDBHelper();
        }
    }

    /// <summary>
    /// Access to a customer-specific database chosen by CustId.
    /// </summary>
    public class GetDownStampXWZXDI : AbsGetDownStampDI
    {
        public string CustId { get; set; }
        public GetDownStampXWZXDI(string CustId)
        {
            this.CustId = CustId;
        }
        public override AbsHelper GetDBHelper()
        {
            return AbsHelper.CreateXWZXDBHelper(MELROVANConnHelper.Create(CustId).GetConnectStr());
        }
    }
}
