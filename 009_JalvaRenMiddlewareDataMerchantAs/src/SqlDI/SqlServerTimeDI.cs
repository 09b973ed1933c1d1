/*
 * Returns the database server's current time as text through the shared Instance, using
 * DBHelper.Instance with the SQL Server model type.
 */
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.MerchantAssistant.ReqDTO;
using JalvaRen.Middleware.REST.Util;

namespace JalvaRen.Middleware.Data.MerchantAssistant.SqlDI
{
    /// <summary>
    /// 数据库服务器的当前时间，供手持设备对时
    /// </summary>
    public class SqlServerTimeDI
    {
        public static SqlServerTimeDI Instance { get; } = new SqlServerTimeDI();

        /// <summary>
        /// Data is the database server's time as yyyy-MM-dd HH:mm:ss.
        /// </summary>
        public ReturnModel<string> GetSqlServerTime(SqlServerTimeReq req)
        {
            var ret = new ReturnModel<string> { Data = "" };
            // Style 120 formats getdate() as yyyy-mm-dd hh:mi:ss, exactly 19 characters, so
            // varchar(19) keeps the whole value.
            string time = DBHelper.Instance.GetModelStr(ProcessRMType.SQL, "select convert(varchar(19),getdate(),120)", new DbPars[0], DbModelType.SqlServer);
            return CommonDealReturnModel.Success(ret, time, null, 1);
        }
    }
}
