/*
 * Runs a list of SQL statements or stored procedures on a new SQL Server connection opened from
 * ConnStr. ProcessTrans1 takes TransResp items, each with its own command type, and runs them one
 * at a time without beginning a transaction. ProcessTrans runs every dictionary entry as a stored
 * procedure inside one transaction that is committed only after the last one succeeds. Both
 * methods log each statement with its parameters serialized as JSON, skip any statement whose
 * trimmed text has one character or fewer, and on an error log the message and source and throw
 * again.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
    /// <summary>
    /// 执行多条SQL语句，实现数据库事务。
    /// </summary>
    public class ProcessTransHelper
    {

        /// <summary>
        /// The connection string is stored here and opened again on each ProcessTrans or
        /// ProcessTrans1 call.
        /// </summary>
        public static ProcessTransHelper Create(string ConnStr)
        {
            return new ProcessTransHelper
            {
                ConnStr = ConnStr,
            };
        }

        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnStr { get; set; }

        /// <summary>
        /// Statements run in list order on one open connection. Because no transaction is begun,
        /// each statement takes effect as soon as it completes. If one fails, the loop stops and
        /// the statements already run stay applied. A null SqlStore makes Trim throw.
        /// </summary>
        public void ProcessTrans1(List<TransResp> SQLStringList)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.ConnStr))
                {
                    conn.Open();
                    try
                    {
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            // Each item gets its own command, which is disposed in finally even if
                            // that statement fails.
                            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

                            try
                            {
                                cmd.CommandType = SQLStringList[n].CmdType;
                                cmd.Connection = conn;

                                var SqlStore = SQLStringList[n].SqlStore;


                                // For example, "" and " x " are skipped because their trimmed
                                // lengths are 0 and 1, while "p_a" runs.
                                if (SqlStore.Trim().Length > 1)
                                {

                                    cmd.CommandText = SqlStore;

                                    var dbParam = SQLStringList[n].Pamrs;
                                    ///添加参数
                                    if (dbParam != null && dbParam.Length > 0)
                                    {
                                        cmd.Parameters.Clear();

                                        cmd.Parameters.AddRange(ConvertDbParameter(dbParam));
                                    }

                                    // The log entry is written before execution, so a failing
                                    // statement still leaves its text and parameters in the log.
                                    LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper ProcessTrans1 Parm："
                                     , $"strsql:{SqlStore},cmd.Parameters:{JsonConvert.SerializeObject(cmd.Parameters)}");

                                    cmd.ExecuteNonQuery();
                                }
                            }
                            finally
                            {
                                cmd.Dispose();
                            }

                        }

                    }
                    catch (System.Data.SQLite.SQLiteException ex)
                    {
                        LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper ProcessTrans SQLiteException错误："
                           , $"{ex.Message + ex.Source}");
                        throw new Exception(ex.Message);
                    }
                    finally
                    {
                        conn.Close();
                        conn.Dispose();
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception reaches this catch, which logs the message and source and then
                // throws again.
                LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper   ProcessTrans："
                 , $"{ex.Message + ex.Source}");
                throw ex;
            }
        }

        /// <summary>
        /// Keys are procedure names and values are their parameters. Entries are read by index
        /// through ElementAt; Keys and Values line up by position because Dictionary enumerates
        /// both in the same order. One command object is reused for all entries on a single
        /// transaction.
        /// </summary>
        public void ProcessTrans(Dictionary<string, DbPars[]> SQLStringList)
        {
            try
            {
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(this.ConnStr))
                {
                    conn.Open();
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = conn;

                    // The transaction is begun before the loop, so every procedure below runs
                    // inside it.
                    System.Data.SqlClient.SqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            var SqlStore = SQLStringList.Keys.ElementAt(n);

                            if (SqlStore.Trim().Length > 1)
                            {

                                cmd.CommandText = SqlStore;

                                var dbParam = SQLStringList.Values.ElementAt(n);

                                // The parameters are cleared on every entry because the command is
                                // shared; otherwise the previous procedure's parameters would be
                                // sent again.
                                cmd.Parameters.Clear();

                                ///添加参数
                                if (dbParam != null && dbParam.Length > 0)
                                {
                                    cmd.Parameters.AddRange(ConvertDbParameter(dbParam));
                                }

                                LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper ProcessTrans Parm："
                                    , $"strsql:{SqlStore},cmd.Parameters:{JsonConvert.SerializeObject(cmd.Parameters)}");

                                cmd.ExecuteNonQuery();
                            }
                        }
                        // The commit happens only after every entry has run. If any other
                        // exception escapes, no commit happens, and closing the connection in
                        // finally rolls the open transaction back.
                        tx.Commit();
                    }
                    catch (System.Data.SQLite.SQLiteException ex)
                    {
                        tx.Rollback();

                        LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper ProcessTrans SQLiteException错误："
                            , $"{ex.Message + ex.Source}");
                        throw new Exception(ex.Message);
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Pda, "ProcessTransHelper   ProcessTrans："
                 , $"{ex.Message + ex.Source}");
                throw ex;
            }

        }

        /// <summary>
        /// Dbparams转换
        /// </summary>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected System.Data.Common.DbParameter[] ConvertDbParameter(DbPars[] dbPars)
        {
            // Builds one SqlParameter per entry, in the same order, turning a null Value into
            // DBNull.Value so that SqlClient still sends the parameter.
            System.Data.Common.DbParameter[] ds = new System.Data.Common.DbParameter[dbPars.Length];
            for (int i = 0; i < dbPars.Length; i++)
            {
                ds[i] = new System.Data.SqlClient.SqlParameter()
                {
                    IsNullable = dbPars[i].IsNullable,
                    Direction = dbPars[i].Direction,
                    ParameterName = dbPars[i].ParameterName,
                    Size = dbPars[i].Size,
                    SqlDbType = dbPars[i].SqlDbType,
                    Value = dbPars[i].Value == null ? System.DBNull.Value : dbPars[i].Value
                };
            }
            return ds;
        }


    }
}
