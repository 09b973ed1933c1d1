/*
 * Runs one insert, update, delete or stored procedure inside a transaction that the caller owns,
 * and returns the affected row count as text.
 */
using System;
using System.Data.Common;
using System.Reflection;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.REST.Util;
using TransBaseDb = JalvaRen.Middleware.Common.Component.Data.Imp.Trans.BaseDb;

namespace JalvaRen.Middleware.Common.Imp.Sys
{
    /// <summary>
    /// 在调用方已开启的事务(及其连接)上执行增删改，提交或回滚由调用方负责
    /// </summary>
    public class TransDBHelper : AbsDBHelper
    {
        /// <summary>
        /// 当前事务
        /// </summary>
        public DbTransaction Trans { get; private set; }

        /// <summary>
        /// Trans has a private setter, so this is where a transaction gets bound. The caller keeps
        /// ownership and must commit or roll back.
        /// </summary>
        public static TransDBHelper Create(DbTransaction trans)
        {
            return new TransDBHelper { Trans = trans };
        }

        /// <summary>
        /// 增删改：ProcessRMType.SQL执行语句，否则执行存储过程；Data为影响行数。custId不使用(连接由事务决定)
        /// </summary>
        public ReturnModel<string> ProcessRM(ProcessRMType type, string sqlOrSqlStore, DbPars[] pars, string custId)
        {
            ReturnModel<string> rm = new ReturnModel<string>() { Data = "" };
            try
            {
                int i = 0;
                using (TransBaseDb db = TransBaseDb.Create(DbModelType.PDADBMsSql))
                {
                    // Set on the db object because the stored-procedure call below takes no
                    // transaction argument; the SQL branch passes it explicitly as well.
                    db.Trans = this.Trans;
                    LogBaseDAL("TransDBHelper.ProcessRM", sqlOrSqlStore, pars);
                    if (type == ProcessRMType.SQL)
                    {
                        i = db.ExecuteSqlCmd(this.Trans, sqlOrSqlStore, pars);
                    }
                    else
                    {
                        i = db.ExecuteSqlStore(sqlOrSqlStore, pars);
                    }
                }
                // Data becomes the row count as a string; for example, 3 affected rows give "3".
                rm.SuccessResult1().SuccessResult2(i.ToString())
                    .SuccessResult3("成功")
                    .SuccessResult4("TransDBHelper.cs", "ProcessRM:sqlOrSqlStore:" + sqlOrSqlStore + " ").SuccessResult5("成功");
            }
            catch (Exception ex)
            {
                // rm is filled with the error details, then the exception is rethrown. Callers
                // therefore never receive a failed rm and should roll back in their own catch.
                this.ResultException(ref rm, sqlOrSqlStore, ex, GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                throw;
            }
            return rm;
        }
    }
}
