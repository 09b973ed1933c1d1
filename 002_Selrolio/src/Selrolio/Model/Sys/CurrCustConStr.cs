/*
 * Holds a single connection string value in a reference type.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 门店服务当前使用的数据库连接串；值被改写后服务核心重新启动
    /// </summary>
    public class CurrCustConStr
    {
        public string Value { get; set; }
    }
}
