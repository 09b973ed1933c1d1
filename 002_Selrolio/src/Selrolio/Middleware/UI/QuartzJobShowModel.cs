namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// Display row for a scheduled job: name, description and interval text.
    /// </summary>
    public class QuartzJobShowModel
    {
        /// <summary>
        /// 调度实例名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 调度实例描述
        /// </summary>
        public string desc { get; set; }
        /// <summary>
        /// 时间间隔文本
        /// </summary>
        public string interval { get; set; }
    }
}
