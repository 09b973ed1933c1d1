/*
 * Returns the database server's current time to the PDA. A data-layer SqlServerTime object
 * produces a ReturnModel<string>, which the base class Result method turns into the response
 * Stream. Exceptions are folded into the model by ResultException instead of being thrown.
 */
using JalvaRen.Middleware.Business.PDA.Base;
using JalvaRen.Middleware.Data.PDA;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.IO;
using JalvaRen.Middleware.Business.Data;
using System.Reflection;
using JalvaRen.Middleware.REST.Util;
#pragma warning disable CS0168 // 声明了变量“ex”，但从未使用过

namespace JalvaRen.Middleware.Business.PDA.Remote
{
    /// <summary>
    /// 获取sqlServer系统时间
    /// </summary>
    public class SqlServerTimeRemote: BaseBLL
    {
        /// <summary>
        /// 获取sqlServer系统时间
        /// </summary>
        public Stream GetSqlServerTime()
        {
			// Data starts as an empty string, so an exception path still returns a non-null string
			// payload.
			ReturnModel<string> ret = new ReturnModel<string>
			{
				Data = ""
			};

			try
            {
                var sqlServerTime = new SqlServerTime();
                // The data-layer result replaces the placeholder model wholesale.
                ret = sqlServerTime.GetSqlServerTime();
            }
            catch (Exception ex)
            {
				// Records the exception in ret together with the class and method name, then
				// returns it as a normal response.
				ResultException(ref ret, ex, this.GetType().ToString(), MethodBase.GetCurrentMethod().Name);
                return Result(ret);
            }

            return Result(ret);
        }
    }
}
