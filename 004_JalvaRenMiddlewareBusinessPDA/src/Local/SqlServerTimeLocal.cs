/*
 * Returns the Stream from the inherited GetSqlServerTime. It takes no request, so no access token
 * is checked.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Model.PDA.RequestDTO;
using System.IO;

namespace JalvaRen.Middleware.Business.PDA.Local
{
    public class SqlServerTimeLocal : SqlServerTimeRemote
    {
        #region 功能设计
        /// <summary>
        /// 获取SqlServer服务器时间
        /// </summary>
        /// <returns></returns>
        public Stream GetSqlServerTime()
        {
            return base.GetSqlServerTime();
        }

        #endregion
    }
}
