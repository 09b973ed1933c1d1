/*
 * Common settings with string defaults: RestPort "9999", RestIsRuning "0", and IsCloseUpgrade "0",
 * which keeps auto-upgrade on.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 助手公共设置：REST 服务地址与升级开关
    /// </summary>
    public class CustSetComModel
    {
        public string RestIP { get; set; }
        public string RestPort { get; set; } = "9999";
        public string RestIsRuning { get; set; } = "0";
        /// <summary>
        /// "1" 关闭自动升级
        /// </summary>
        public string IsCloseUpgrade { get; set; } = "0";
    }
}
