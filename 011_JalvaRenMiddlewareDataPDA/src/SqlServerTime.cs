/*
 * Reads the database server's clock as text, giving callers one shared time source instead of
 * their own clocks.
 */
using System.Collections.Generic;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA.ReponseDTO;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.PDA
{
    /// <summary>
    /// 数据库服务器的当前时间
    /// </summary>
    public class SqlServerTime
    {
        /// <summary>
        /// Data为服务器时间(yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public ReturnModel<string> GetSqlServerTime()
        {
            var ret = new ReturnModel<string> { Data = "" };
            // Style 120 with varchar(19) gives the yyyy-MM-dd HH:mm:ss form and drops fractional
            // seconds.
            string time = DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select convert(varchar(19),getdate(),120)", new DbPars[0], DbModelType.SqlServer);
            // The reply is built as a success with record count 1 whatever GetModelStr returned.
            return ret.SuccessResult1().SuccessResult2(time).SuccessResult3("成功").SuccessResult4(GetType().ToString(), "GetSqlServerTime").SuccessResult5(1);
        }
    }
}
