/*
 * Runs SQL text and stored procedures against SQL Server on the shared Trans transaction and turns
 * the results into entity lists, object arrays, a DataSet or affected-row counts. Each public
 * method picks a command type and a timeout, mostly 30 seconds, and passes the call to one of the
 * protected Select or ExecuteOpr cores. Those cores build a command with PrepareDbCommand, add
 * SqlParameter objects made by ConvertDbParameter, execute, and read output parameters back once
 * the reader is closed. Mapping rows and output values to entities is left to EnMapper. Trans must
 * be assigned, with an open connection, before any call, because every command takes its
 * connection and transaction from it.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp.EntityMapping;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace JalvaRen.Middleware.Common.Component.Data.Imp.Trans
{
    /// <summary>
    /// Instances carry one transaction across a run of calls. Nothing in this class begins, commits
    /// or rolls back Trans, so whoever assigns it also owns it.
    /// </summary>
    public abstract class BaseDb : IDisposable
    {
        /// <summary>
        /// 实体类映射组件
        /// </summary>
        public virtual EntityMapping EnMapper { get; set; } = EntityMapping.Create(EntityMappingEnum.MerchantAssistant);

        /// <summary>
        /// Chooses the subclass from the enum: PDADBMsSql gives PDADb and MerchantAssistant gives
        /// MerchantAssistantDb. Any other value returns null, so callers must check the result. The
        /// new object has no Trans yet, and it must be assigned before any query runs.
        /// </summary>
        public static BaseDb Create(DbModelType dbModelType)
        {
            BaseDb result = null;
            switch (dbModelType)
            {
                case DbModelType.PDADBMsSql:
                    result = new PDADb();
                    break;
                case DbModelType.MerchantAssistant:
                    result = new MerchantAssistantDb();
                    break;
           
            }

            return result;
        }
        /// <summary>
        /// 事物
        /// </summary>   
        public System.Data.Common.DbTransaction Trans { get; set; }

        #region 封装查询方法

        /// <summary>
        /// 执行一个返回类型的SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        protected virtual object[] Select(CommandType cmdType, string text, int timeout, Type[] types, DbPars[] dbPars,
            ref object[] outputResVal)
        {
            // Maps the result sets of one reader onto the entries of types through
            // EnMapper.DbEntityMap. With an empty types array no command runs, null is returned
            // and outputResVal keeps the value the caller passed in.
            object[] objs = null;

            if (types.Length > 0)
            {
                using (var cmd = PrepareDbCommand(cmdType, text, timeout))
                {

                    cmd.CommandType = cmdType;
                    cmd.CommandText = text;
                    cmd.CommandTimeout = timeout;
                    // Only parameters with Direction Output are counted here, and this count sets
                    // the size of outputResVal. InputOutput and ReturnValue parameters are not
                    // collected.
                    var outputCount = 0;
                    if (dbPars != null && dbPars.Length > 0)
                    {
                        foreach (var item in dbPars)
                        {
                            if (item.Direction == ParameterDirection.Output) outputCount++;

                            cmd.Parameters.Add(ConvertDbParameter(item));
                        }

                    }
                    // The reader is disposed before output parameters are read because SqlClient
                    // fills in output values only after the reader has been closed.
                    using (var rd = cmd.ExecuteReader())
                    {
                        objs = EnMapper.DbEntityMap(rd, types);
                    }

                    // outputResVal is replaced only when dbPars is non-empty. For example, dbPars
                    // @id (Input), @total (Output) and @msg (Output) give a two-slot array holding
                    // the @total value and then the @msg value, in dbPars order.
                    if (dbPars != null && dbPars.Length > 0)
                    {

                        outputResVal = new object[outputCount];
                        outputCount = 0;
                        foreach (var item in dbPars)
                        {
                            if (item.Direction == ParameterDirection.Output)
                            {
                                // DBNull is turned into null here. The List<T> overload with
                                // output parameters passes DBNull.Value through unchanged.
                                if ((object)DBNull.Value == cmd.Parameters[item.ParameterName].Value)
                                {
                                    outputResVal[outputCount++] = null;
                                }
                                else
                                {
                                    outputResVal[outputCount++] = cmd.Parameters[item.ParameterName].Value;
                                }
                                
                            }
                        }


                    }
                }

            }

            return objs;
        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore">sql语句</param>
        /// <param name="timeout">sql超时时间</param>
        /// <param name="dbPars">sql参数</param>
        /// <typeparam name="T">返回类型</typeparam>
        /// <returns></returns>
        protected virtual List<T> Select<T>(CommandType cmdType, string text, int timeout, DbPars[] dbPars = null) where T : class
        {
            // Runs the command and adds whatever EnMapper.DbEntityMap<T> yields from the reader to
            // a new list. No output parameters are read back; the ref overloads handle those.
            var lt = new List<T>();
            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;

                if (dbPars != null && dbPars.Length > 0)
                {
                    cmd.Parameters.AddRange(ConvertDbParameter(dbPars));
                }

                using (var rd = cmd.ExecuteReader())
                {
                    lt.AddRange(EnMapper.DbEntityMap<T>(rd));
                }
            }
            return lt;
        }
        /// <summary>
        /// 执行一个返回类型为List<T>对象SqlStore 带返回参数（如：返回值）
        /// </summary>
        /// <param name="sqlStore">sql语句</param>
        /// <param name="timeout">sql超时时间</param>
        /// <param name="dbPars">sql参数</param>
        /// <param name="outputResVal">返回值</param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected virtual List<T> Select<T>(CommandType cmdType, string text, int timeout, DbPars[] dbPars,
            ref object[] outputResVal) where T : class
        {
            // Follows the same flow as the object[] Select but maps to a single entity type T.
            // Output values are copied exactly as read, so a SQL NULL arrives as DBNull.Value and
            // not as null.
            var lt = new List<T>();

            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;
                var outputCount = 0;
                if (dbPars != null && dbPars.Length > 0)
                {
                    foreach (var item in dbPars)
                    {
                        if (item.Direction == ParameterDirection.Output) outputCount++;

                        cmd.Parameters.Add(ConvertDbParameter(item));
                    }

                }

                // The reader is closed at the end of this block, before the output parameters
                // below are read, because SqlClient sets their values only then.
                using (var rd = cmd.ExecuteReader())
                {
                    lt.AddRange(EnMapper.DbEntityMap<T>(rd));
                }

                // outputResVal is rebuilt only when dbPars is non-empty. Its slots follow the
                // order of the Output parameters in dbPars, and its length equals the number of
                // those parameters.
                if (dbPars != null && dbPars.Length > 0)
                {

                    outputResVal = new object[outputCount];
                    outputCount = 0;
                    foreach (var item in dbPars)
                    {
                        if (item.Direction == ParameterDirection.Output)
                        {
                            outputResVal[outputCount++] = cmd.Parameters[item.ParameterName].Value;
                        }
                    }


                }
            }
            return lt;
        }

        /// <summary>
        /// 执行一个返回类型为 List<T> 与返回对象 U  的SqlStore 
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="outputResVal"></param>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <returns></returns>
        protected virtual List<T> Select<T, U>(CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref U outputResVal) where T : class where U : class
        {
            // Output values are gathered into a dictionary keyed by ParameterName and passed to
            // EnMapper.EntityMap<U>, so U is built from output values by parameter name.
            var lt = new List<T>();

            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;

                var dict = new Dictionary<string, object>();

                if (dbPars != null && dbPars.Length > 0)
                {
                    foreach (var item in dbPars)
                    {
                        cmd.Parameters.Add(ConvertDbParameter(item));
                    }
                }


                using (var rd = cmd.ExecuteReader())
                {
                    lt.AddRange(EnMapper.DbEntityMap<T>(rd));
                }


                if (dbPars != null && dbPars.Length > 0)
                {
                    foreach (var p in dbPars)
                    {
                        if (p.Direction == ParameterDirection.Output)
                        {
                            dict.Add(p.ParameterName, cmd.Parameters[p.ParameterName].Value);

                        }

                    }

                }
                // For example, Output parameters @count and @msg give a two-entry dictionary that
                // is mapped into U. With only Input parameters the dictionary stays empty, no
                // mapping happens and outputResVal is left as passed in.
                if (dict.Keys.Count > 0)
                {
                    outputResVal = EnMapper.EntityMap<U>(dict);
                }

            }
            return lt;
        }
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected virtual int ExecuteOpr(CommandType cmdType, string text, int timeout, DbPars[] dbPars = null)
        {
            // The -1 start value is replaced by ExecuteNonQuery unless it throws. ExecuteNonQuery
            // returns the number of affected rows, and itself reports -1 when the statement
            // produces no row count.
            int result = -1;
            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;

                if (dbPars != null && dbPars.Length > 0)
                {
                    cmd.Parameters.AddRange(ConvertDbParameter(dbPars));
                }

                result = cmd.ExecuteNonQuery();

            }

            return result;
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        protected virtual int ExecuteOpr(CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref object[] outputResVal)
        {

            // Parameters are logged as name=value pairs joined with no separator, for example
            // "@id=5@name=x". Output parameters are logged with the value they carry going in.
            var strbuilder = new StringBuilder(); //写日志
            int result = -1;
            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;

                //计算出参数数量
                var outputCount = 0;
                if (dbPars != null && dbPars.Length > 0)
                {

                    foreach (var item in dbPars)
                    {
                        if (item.Direction == ParameterDirection.Output) outputCount++;
                        strbuilder.Append($"{item.ParameterName}={item.Value}");

                        cmd.Parameters.Add(ConvertDbParameter(item));
                    }


                }

                // The log entry is written before ExecuteNonQuery runs, so a call that fails still
                // leaves its start entry in the log.
                LogWriter.Current.WriteText(AllowLogType.Info, $"ExecuteOpr:{text}", "执行开始：" + strbuilder.ToString());

                result = cmd.ExecuteNonQuery();

                // The output slots are filled in dbPars order from the command's parameters.
                // outputResVal is left untouched when dbPars is null or empty.
                if (dbPars != null && dbPars.Length > 0)
                {

                    outputResVal = new object[outputCount];
                    outputCount = 0;
                    foreach (var item in dbPars)
                    {
                        if (item.Direction == ParameterDirection.Output)
                        {
                            outputResVal[outputCount++] = cmd.Parameters[item.ParameterName].Value;
                        }

                    }

                }
            }

            return result;
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        protected virtual int ExecuteOpr<T>(CommandType cmdType, string text, int timeout, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            // Uses the same by-name output mapping as Select<T, U> but for a non-query. T is built
            // from a dictionary of Output values only when at least one Output parameter exists.
            int result = -1;
            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;

                var dict = new Dictionary<string, object>();
                if (dbPars != null && dbPars.Length > 0)
                {
                    foreach (var item in dbPars)
                    {
                        cmd.Parameters.Add(ConvertDbParameter(item));
                    }

                }

                result = cmd.ExecuteNonQuery();

                if (dbPars != null && dbPars.Length > 0)
                {
                    foreach (var p in dbPars)
                    {
                        if (p.Direction == ParameterDirection.Output)
                        {
                            dict.Add(p.ParameterName, cmd.Parameters[p.ParameterName].Value);
                        }

                    }

                }

                if (dict.Keys.Count > 0)
                {
                    outputResVal = EnMapper.EntityMap<T>(dict);
                }
            }

            return result;
        }


        #endregion

        #region 单点SQL服务器
        #region SELECT

        #region Sql stored

        #region 返回DataTable/对象数组

        #region .Net数据类型
        /// <summary>
        /// 执行一个返回类型的SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, ref object[] outputResVal)
        {

            return Select(CommandType.StoredProcedure, sqlStore, 30, types, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 执行一个返回类型的SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        public object[] SelectSqlStore(string sqlStore, DbPars[] dbPars, Type[] types, int timeout, ref object[] outputResVal)
        {
            return Select(CommandType.StoredProcedure, sqlStore, timeout, types, dbPars, ref outputResVal);
        }
        #endregion

        public DataSet SelectSqlByDataSet(string text, CommandType cmdType, DbPars[] dbPars, int timeout)
        {
            // Reads every result set into its own DataTable, named DATA_1, DATA_2 and so on.
            // Columns are added by name only, so each one has the default string type and every
            // value is stored as text.
            DataSet ds = new DataSet();
            using (var cmd = PrepareDbCommand(cmdType, text, timeout))
            {
                cmd.CommandType = cmdType;
                cmd.CommandText = text;
                cmd.CommandTimeout = timeout;
                if (dbPars != null && dbPars.Length > 0)
                {
                    cmd.Parameters.AddRange(ConvertDbParameter(dbPars));
                }
                // The table counter starts at 1, so the first result set becomes table DATA_1.
                int tbindex = 1;
                IDataReader sdr = null;

                string colname = string.Empty;
                List<string> colNameLst = new List<string>();

                try
                {
                    var strbuilder = new StringBuilder(); //写日志
                    if (dbPars != null)
                    {
                        foreach (var item in dbPars)
                        {
                            strbuilder.Append($"{item.ParameterName}={item.Value}");
                        }
                    }


                    //打印日志
                    LogWriter.Current.WriteText(AllowLogType.Info, $"SelectSqlByDataSet:{text}", "过程执行开始：" + strbuilder.ToString());

                    // The reader is closed in the finally block; the shared transaction's
                    // connection stays open so Trans can still be used afterwards.
                    sdr = cmd.ExecuteReader();

                    do
                    {
                        // The name list is reset for each result set, so duplicate names are
                        // detected only within one table.
                        colNameLst.Clear();
                        DataTable dt = new DataTable();
                        dt.TableName = string.Format("DATA_{0}", tbindex++);
                        for (int i = 0; i < sdr.FieldCount; i++)
                        {
                            colname = sdr.GetName(i);
                            // A name already used in this result set is replaced with an empty
                            // string, and DataTable then assigns its default ColumnN name. For
                            // example, columns Id, Name, Id become Id, Name, Column1.
                            if (colNameLst.Contains(colname)) colname = string.Empty;
                            colNameLst.Add(colname);
                            dt.Columns.Add(colname);

                        }
                        while (sdr.Read())
                        {
                            //每行都重新实例化行对象 
                            DataRow dr = dt.NewRow();
                            for (int i = 0; i < colNameLst.Count; i++)
                            {
                                // DateTime values are written with a 24-hour clock and no
                                // fractional seconds, so the text does not depend on the current
                                // culture.
                                if (sdr[i] is DateTime)
                                {
                                    dr[i] = ((DateTime)sdr[i]).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    dr[i] = sdr[i];
                                }
                            }
                            dt.Rows.Add(dr);
                        }

                        // The table is added even when it has no rows, so every result set
                        // produces a table. A batch that returns no result set at all still yields
                        // one empty table.
                        ds.Tables.Add(dt);


                        LogWriter.Current.WriteText(AllowLogType.Info, $"SelectSqlByDataSet:", "数据集合个数：" + ds.Tables.Count);
                    } while (sdr.NextResult());
                }
                catch (Exception ex)
                {
                    // The error is logged here and then thrown again to the caller; the finally
                    // block still closes the reader.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "数据库执行报错", ex);
                    throw ex;
                }
                finally
                {
                    if (sdr != null) sdr.Close();
                }
            }

            return ds;
        }
        #endregion

        #region 返回List

        #region 返回单个List集合
        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlCmd) where T : class
        {

            // Runs plain SQL text with no parameters and a 30-second timeout.
            return Select<T>(CommandType.Text, sqlCmd, 30, null);

        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlCmd, int timeout) where T : class
        {

            return Select<T>(CommandType.Text, sqlCmd, timeout, null);

        }
        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore) where T : class
        {
            // Runs a stored procedure with no parameters and a 30-second timeout.
            return Select<T>(CommandType.StoredProcedure, sqlStore, 30);
        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="timeout"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout) where T : class
        {
            return Select<T>(CommandType.StoredProcedure, sqlStore, timeout);
        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars) where T : class
        {
            // Passes a timeout of 0, which SqlCommand treats as no time limit, unlike the 30
            // seconds used by the similar overloads.
            return Select<T>(CommandType.StoredProcedure, sqlStore, 0, dbPars);
        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlCmd<T>(string sqlStore, DbPars[] dbPars) where T : class
        {
            // Runs parameterised SQL text with a 30-second timeout.
            return Select<T>(CommandType.Text, sqlStore, 30, dbPars);
        }

        /// <summary>
        /// 执行一个返回类型为List<T>型SqlStore
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars) where T : class
        {
            return Select<T>(CommandType.StoredProcedure, sqlStore, timeout, dbPars);
        }
        #endregion

        #region 返回多个List集合
        /// <summary>
        /// 执行一个返回类型为List<T>对象SqlStore 带返回参数（如：返回值）
        /// </summary>
        /// <param name="sqlStore">sql语句</param>
        /// <param name="timeout">sql超时时间</param>
        /// <param name="dbPars">sql参数</param>
        /// <param name="outputResVal">返回值</param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, DbPars[] dbPars, ref object[] outputResVal)
            where T : class
        {
            // Gives the procedure a 30-second timeout. Output values are returned positionally in
            // outputResVal, and SQL NULL arrives there as DBNull.Value.
            return Select<T>(CommandType.StoredProcedure, sqlStore, 30, dbPars, ref outputResVal);
        }

        /// <summary>
        /// 执行一个返回类型为List<T>对象SqlStore 带返回参数（如：返回值）
        /// </summary>
        /// <param name="sqlStore">sql语句</param>
        /// <param name="timeout">sql超时时间</param>
        /// <param name="dbPars">sql参数</param>
        /// <param name="outputResVal">返回值</param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> SelectSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal)
            where T : class
        {
            return Select<T>(CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        /// <summary>
        /// 执行一个返回类型为 List<T> 与返回对象 U  的SqlStore 
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T, U>(string sqlStore, DbPars[] dbPars,
            ref U outputResVal)
            where T : class
            where U : class
        {

            // Gives the procedure a 30-second timeout. The Output parameters are mapped by name
            // into outputResVal.
            return Select<T, U>(CommandType.StoredProcedure, sqlStore, 30, dbPars, ref outputResVal);

        }

        /// <summary>
        /// 执行一个返回类型为 List<T> 与返回对象 U  的SqlStore 
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <param name="types"></param>
        /// <returns></returns>
        public List<T> SelectSqlStore<T, U>(string sqlStore, int timeout, DbPars[] dbPars,
            ref U outputResVal)
            where T : class
            where U : class
        {

            return Select<T, U>(CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);

        }
        #endregion

        #endregion
        #endregion

        #endregion

        #region EXECUTE

        #region Sql cmd
        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd)
        {
            // Returns the affected-row count for plain SQL text, using a 30-second timeout.
            return ExecuteOpr(CommandType.Text, sqlCmd, 30);
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd, int timeout)
        {

            return ExecuteOpr(CommandType.Text, sqlCmd, timeout);
        }


        /// <summary>
        /// Sql cmd
        /// </summary>
        /// <param name="sqlCmd"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(string sqlCmd, DbPars[] dbPars)
        {
            // Uses a 3000-second timeout, much longer than the 30 seconds of the overloads above.
            return ExecuteOpr(CommandType.Text, sqlCmd, 3000, dbPars);
        }
        #endregion

        #region  Sql stored
        /// <summary>
        /// 执行 sqlstored
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore)
        {

            // Runs a stored procedure with no parameters and returns ExecuteNonQuery's result.
            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, 30);
        }


        /// <summary>
        /// 执行 sqlstored
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout)
        {

            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, timeout);
        }

        /// <summary>
        /// 执行不返回DataTable的Sql stored
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars)
        {

            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, 30, dbPars);
        }

        /// <summary>
        /// 执行不返回DataTable的Sql stored
        /// </summary>
        /// <param name="sqlStore"></param>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars)
        {

            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, timeout, dbPars);
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, DbPars[] dbPars, ref object[] outputResVal)
        {
            // Output values come back positionally, with DBNull.Value passed through unchanged.
            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, 30, dbPars, ref outputResVal);
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        public int ExecuteSqlStore(string sqlStore, int timeout, DbPars[] dbPars, ref object[] outputResVal)
        {
            return ExecuteOpr(CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        public int ExecuteSqlStore<T>(string sqlStore, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            // The Output parameters are mapped by name into outputResVal. When there are none,
            // outputResVal stays as passed in.
            return ExecuteOpr<T>(CommandType.StoredProcedure, sqlStore, 30, dbPars, ref outputResVal);
        }

        /// <summary>
        /// 带输出参数的Sql stored
        /// </summary>
        /// <param name="sqlStore">stored名称</param>
        /// <param name="dbPars">stored参数</param>
        /// <param name="outputResVal">输出参数</param>
        /// <returns></returns>
        public int ExecuteSqlStore<T>(string sqlStore, int timeout, DbPars[] dbPars, ref T outputResVal) where T : class
        {
            return ExecuteOpr<T>(CommandType.StoredProcedure, sqlStore, timeout, dbPars, ref outputResVal);
        }
        #endregion

        #endregion

        #endregion

        #region 带事务方法
        /// <summary>
        /// Sql cmd
        /// </summary>
        /// <param name="sqlFunction"></param>
        /// <param name="pars"></param>
        /// <returns></returns>
        public int ExecuteSqlCmd(DbTransaction sqlTrans, string sql, DbPars[] pars)
        {
            // The command runs on sqlTrans, or on this.Trans when sqlTrans is null.
            var savedTrans = this.Trans;
            this.Trans = sqlTrans ?? savedTrans;
            try
            {
                return ExecuteOpr(CommandType.Text, sql, 30, pars);
            }
            finally
            {
                // Trans is restored in finally, so a failing statement does not leave sqlTrans as
                // the transaction used by later calls on this instance.
                this.Trans = savedTrans;
            }
        }


        #endregion


        #region 单库底层
        private DbCommand PrepareDbCommand(CommandType cmdType, string text, int timeout)
        {
            // Every command is bound to Trans.Connection and to Trans itself. Trans must therefore
            // be non-null with an open connection; a null Trans fails here with a
            // NullReferenceException.
            DbCommand cmd = GetDbCommand();
            cmd.Connection = this.Trans.Connection;
            cmd.Transaction = this.Trans;
            cmd.CommandType = cmdType;
            cmd.CommandText = text;
            cmd.CommandTimeout = timeout;
            return cmd;
        }

        /// <summary>
        /// Adds each parameter one at a time to a command the caller has prepared, then runs it as
        /// a non-query and returns the affected-row count.
        /// </summary>
        private int Execute(DbPars[] dbPars, DbCommand cmd)
        {
            ///添加参数
            if (dbPars != null && dbPars.Length > 0)
            {
                foreach (var item in dbPars)
                {
                    cmd.Parameters.Add(ConvertDbParameter(item));
                }

            }
            return cmd.ExecuteNonQuery();
        }
        #endregion


        #region 多库SQL服务器


        /// <summary>
        /// Dbparams转换
        /// </summary>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected System.Data.Common.DbParameter[] ConvertDbParameter(DbPars[] dbPars)
        {
            // Builds one SqlParameter per entry, keeping the same order. A null Value becomes
            // DBNull.Value because SqlClient does not send a parameter whose Value is null. The
            // callers check dbPars for null first, because .Length would throw here.
            System.Data.Common.DbParameter[] ds = new System.Data.Common.DbParameter[dbPars.Length];
            for (int i = 0; i < dbPars.Length; i++)
            {
                ds[i] = new SqlParameter()
                {
                    IsNullable = dbPars[i].IsNullable,
                    Direction = dbPars[i].Direction,
                    ParameterName = dbPars[i].ParameterName,
                    Size = dbPars[i].Size,
                    SqlDbType = dbPars[i].SqlDbType,
                    Value = dbPars[i].Value == null ? DBNull.Value : dbPars[i].Value
                };
            }
            return ds;
        }

        /// <summary>
        /// Dbparams转换
        /// </summary>
        /// <param name="dbPars"></param>
        /// <returns></returns>
        protected System.Data.Common.DbParameter ConvertDbParameter(DbPars dbPar)
        {
            // Performs the same conversion for a single parameter, again replacing a null Value
            // with DBNull.Value.
            return new SqlParameter()
            {
                IsNullable = dbPar.IsNullable,
                Direction = dbPar.Direction,
                ParameterName = dbPar.ParameterName,
                Size = dbPar.Size,
                SqlDbType = dbPar.SqlDbType,
                Value = dbPar.Value == null ? DBNull.Value : dbPar.Value
            };
        }

        /// <summary>
        /// Always returns a SqlCommand, which matches the SqlParameter objects that
        /// ConvertDbParameter creates.
        /// </summary>
        protected DbCommand GetDbCommand() => new SqlCommand();
        #endregion




        /// <summary>
        /// Releases nothing. Trans and its connection stay open and must be closed by whoever owns
        /// them.
        /// </summary>
        public void Dispose()
        {

        }
    }
}
