/*
 * Plain key and value pair for one SysSetting row.
 */
namespace LordaTec.Model
{
    /// <summary>
    /// 系统设置（SysSetting表的一行：Id键与Value值）
    /// </summary>
    public class SysSetting
    {
        public string Id { get; set; }
        public string Value { get; set; }
    }
}
