/*
 * Picks the concrete database class for a model type. PDADBMsSql and MerchantAssistant get their
 * own classes. Every other value, including SqlServer, SqlConnection, SqlServerSP and
 * SqlUseServer2, falls through to MsSqlDb.
 */
using JalvaRen.Middleware.Common.Component.Data.Imp;
using JalvaRen.Middleware.Common.Component.Data.Interface;
using JalvaRen.Middleware.Common.Component.Data.Model;

namespace JalvaRen.Middleware.Common.Component.Data.Helper
{
    /// <summary>
    /// 创建数据库操作实例(未打开，调用方设置ConnectString后Open)
    /// </summary>
    public class DbInstance
    {
        public static IDbSqlOpr Create(DbModelType dbModelType)
        {
            switch (dbModelType)
            {
                case DbModelType.PDADBMsSql:
                    return new PDADb();
                case DbModelType.MerchantAssistant:
                    return new MerchantAssistantDb();
                default:
                    return new MsSqlDb();
            }
        }

        /// <summary>
        /// Returns the same class as the default branch of Create.
        /// </summary>
        public IDbSqlOpr CreateMsSqlInstance()
        {
            return new MsSqlDb();
        }
    }
}
