namespace Selrolio.Model.Sys.DBHelp
{
    /// <summary>
    /// 拆开的数据库连接：LoginType "1" 为 SQL 登录，其它为 Windows 登录
    /// </summary>
    public class DBConnectModel
    {
        public string ServiceName { get; set; }
        public string DataBaseName { get; set; }
        public string LoginType { get; set; }
        public string LoginName { get; set; }
        public string LoginPass { get; set; }
    }
}
