/*
 * Builds typed DbPars parameters and simple INSERT statements for the PDA data layer, and runs
 * them either inside a caller's transaction or on the default connection. RequestPars reflects
 * over a request object to make one parameter per supported public property. InsertRequest turns
 * those parameter names back into column names, so a request type's property names must match the
 * target table's columns. Blank strings and null numbers become "" and 0 rather than DBNull.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// PDA数据访问的SQL与参数小工具：空字符串参数按""传，空数值按0传(与本层其他类一致)
    /// </summary>
    public static class PdaSql
    {
        public static DbPars Str(string name, string value, int size = 255)
        {
            // Null or whitespace-only values collapse to "", so the column gets an empty string
            // rather than NULL; "  " is sent as "".
            return new DbPars { SqlDbType = SqlDbType.VarChar, Size = size, ParameterName = name, Value = string.IsNullOrWhiteSpace(value) ? "" : value };
        }

        public static DbPars Dec(string name, decimal? value)
        {
            // No precision or scale is set, and a null value is sent as 0m.
            return new DbPars { SqlDbType = SqlDbType.Decimal, ParameterName = name, Value = value ?? 0m };
        }

        public static DbPars Int(string name, int value)
        {
            return new DbPars { SqlDbType = SqlDbType.Int, ParameterName = name, Value = value };
        }

        /// <summary>
        /// 存储过程的输出参数(varchar)
        /// </summary>
        public static DbPars Out(string name, int size = 255)
        {
            // Direction Output lets the stored procedure set this parameter; the initial "" is
            // only what is sent in.
            return new DbPars { SqlDbType = SqlDbType.VarChar, Size = size, Direction = ParameterDirection.Output, ParameterName = name, Value = "" };
        }

        /// <summary>
        /// INSERT INTO [table]([c1],[c2]) values(@c1,@c2)：参数名与列名相同
        /// </summary>
        public static string InsertSql(string table, params string[] columns)
        {
            // Example: InsertSql("t", "a", "b") yields INSERT INTO [t]([a],[b]) values(@a,@b).
            // Table and column names are concatenated exactly as given.
            return "INSERT INTO [" + table + "](" + string.Join(",", columns.Select(c => "[" + c + "]")) + ") values(" + string.Join(",", columns.Select(c => "@" + c)) + ")";
        }

        /// <summary>
        /// 执行SQL：有事务时在事务内执行，否则用默认连接
        /// </summary>
        public static ReturnModel<string> Exec(DbTransaction trans, string sql, DbPars[] pars)
        {
            // A null trans runs on DBHelper's default connection outside any transaction.
            // Otherwise the statement joins trans, so it commits or rolls back with the caller's
            // other writes.
            if (trans != null)
            {
                return TransDBHelper.Create(trans).ProcessRM(ProcessRMType.SQL, sql, pars, "");
            }
            return DBHelper.Instance.ProcessRM(ProcessRMType.SQL, sql, pars);
        }

        /// <summary>
        /// 请求对象中写入表的列：公共的字符串、数值、日期属性(access_token与sig除外)，列名与属性名相同
        /// </summary>
        public static List<DbPars> RequestPars(object req)
        {
            var pars = new List<DbPars>();
            foreach (var p in req.GetType().GetProperties())
            {
                // Write-only properties and indexers are skipped because GetValue(req, null)
                // cannot read them, and access_token and sig are excluded by name.
                if (!p.CanRead || p.GetIndexParameters().Length > 0 || p.Name == "access_token" || p.Name == "sig")
                {
                    continue;
                }
                // Nullable<T> is unwrapped, so int? and int take the same branch. Any other type
                // (bool or an enum, for example) produces no parameter and therefore no column.
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                object v = p.GetValue(req, null);
                string name = "@" + p.Name;
                if (t == typeof(string))
                {
                    pars.Add(Str(name, (string)v));
                }
                else if (t == typeof(decimal) || t == typeof(double) || t == typeof(float))
                {
                    // double and float are converted to decimal, and a null value becomes 0
                    // through Dec.
                    pars.Add(Dec(name, v == null ? (decimal?)null : Convert.ToDecimal(v)));
                }
                else if (t == typeof(int) || t == typeof(long) || t == typeof(short))
                {
                    // Every integer size is sent as BigInt, with null as 0L.
                    pars.Add(new DbPars { SqlDbType = SqlDbType.BigInt, ParameterName = name, Value = v == null ? 0L : Convert.ToInt64(v) });
                }
                else if (t == typeof(DateTime))
                {
                    // Unlike the other types, a null DateTime is sent as DBNull, so the column
                    // gets NULL.
                    pars.Add(new DbPars { SqlDbType = SqlDbType.DateTime, ParameterName = name, Value = v ?? (object)DBNull.Value });
                }
            }
            return pars;
        }

        /// <summary>
        /// 把请求对象写入表(列见RequestPars)
        /// </summary>
        public static ReturnModel<string> InsertRequest(DbTransaction trans, string table, object req)
        {
            var pars = RequestPars(req);
            // Column names are the parameter names with the leading "@" removed, so each column
            // lines up with its value in the order GetProperties returned.
            return Exec(trans, InsertSql(table, pars.Select(p => p.ParameterName.Substring(1)).ToArray()), pars.ToArray());
        }

        /// <summary>
        /// 执行单据审核过程(参数 @sheet_no)
        /// </summary>
        public static ReturnModel<string> ProcessSheet(string procedure, string sheet_no)
        {
            // Runs on the default connection outside any transaction; a blank sheet_no is sent as
            // "".
            return DBHelper.Instance.ProcessRM(ProcessRMType.SqlStore, procedure, new[] { Str("@sheet_no", sheet_no, 50) });
        }
    }
}
