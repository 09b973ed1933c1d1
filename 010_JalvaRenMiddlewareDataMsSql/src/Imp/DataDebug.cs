/*
 * Reads one setting from the local database's sys_t_system table, the DataBase_Version value, and
 * returns it as a string. GetYsProductName opens a connection with the cached connection string,
 * runs a parameterized query, and takes the first row mapped to YsProductNameModel.
 */
using JalvaRen.Middleware.Common.Component.Data.Helper;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.Interface;
using JalvaRen.Middleware.Model.Data.Boss;
using System.Data;
using System.Linq;

namespace JalvaRen.Middleware.Data.MsSql.Imp
{
    /// <summary>
    /// 数据操作Debug：读取本地库的产品版本标识
    /// </summary>
    public class DataDebug : IDataDebug
    {
        /// <summary>
        /// 打开数据库连接（缓存的连接字符串）
        /// </summary>
        protected virtual IDbSqlOpr CreateDb()
        {
            IDbSqlOpr io = new DbInstance().CreateMsSqlInstance();
            io.ConnectString = SystemCacheHelper.Current.ConnectionString;
            io.Open();
            return io;
        }

        /// <summary>
        /// sys_t_system 中 DataBase_Version 的值（如 kmcy.x.x）；没有时返回 null
        /// </summary>
        public string GetYsProductName()
        {
            using (var io = CreateDb())
            {
                // The setting id is bound as a parameter rather than joined into the SQL text.
                // Aliasing sys_var_value as ProductName lets the row map onto
                // YsProductNameModel.ProductName. FirstOrDefault takes only the first matching
                // row.
                YsProductNameModel model = io.SelectSqlCmd<YsProductNameModel>("select sys_var_value as ProductName from sys_t_system where sys_var_id = @sys_var_id", new DbPars[]
                {
                    new DbPars { SqlDbType = SqlDbType.VarChar, Size = 50, Direction = ParameterDirection.Input, ParameterName = "@sys_var_id", Value = "DataBase_Version" }
                }).FirstOrDefault();
                // When no row matches, FirstOrDefault yields null, so this method returns null
                // rather than throwing.
                return model == null ? null : model.ProductName;
            }
        }
    }
}
