namespace JalvaRen.Middleware.Common.Component.Data.Model
{
    /// <summary>
    /// 数据库模型类型(DbInstance.Create、Trans.BaseDb.Create按它选实现)
    /// </summary>
    public enum DbModelType
    {
        /// <summary>
        /// 普通SQL Server库(MS实体映射)
        /// </summary>
        SqlServer = 0,
        /// <summary>
        /// PDA的SQL Server库(PDA实体映射)
        /// </summary>
        PDADBMsSql = 1,
        /// <summary>
        /// 商家助手库(MerchantAssistant实体映射)
        /// </summary>
        MerchantAssistant = 2,
        /// <summary>
        /// 以SqlConnection直连的SQL Server库(MS实体映射)
        /// </summary>
        SqlConnection = 3,
        /// <summary>
        /// 以存储过程访问的SQL Server库(MS实体映射)
        /// </summary>
        SqlServerSP = 4,
        /// <summary>
        /// 默认业务库连接(MS实体映射)；与SqlServer值不同，
        /// 因为DBHelper.CheckProduct只对SqlServer改用客户库连接
        /// </summary>
        SqlUseServer2 = 5,
    }
}
