namespace JalvaRen.Middleware.Model.Data.Boss
{
    /// <summary>
    /// These flags are strings, not bools, so callers compare text values. An unset flag reads
    /// null.
    /// </summary>
    public class CheckRolled
    {
        /// <summary>
        /// 是否万灵丹版本
        /// </summary>
        public string Rolled { get; set; }
        /// <summary>
        /// 是否压缩下单版本
        /// </summary>
        public string CompressDwtSlowDuplx { get; set; }


        /// <summary>
        /// 是否使用统一数据接口
        /// </summary>
        public string CloudApiQueryCount { get; set; }
    }
}
