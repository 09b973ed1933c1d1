/*
 * Each instance status has a static _Old twin of the same type and default: -1 for the duplex
 * ints, false for the bools. IsApiWorking has no instance twin.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 主界面状态灯：静态项为全局状态及上次显示值，实例项为每个门店的状态（-1 不显示，1 成功，其它失败）
    /// </summary>
    public class UIMainMonitorModel
    {
        public static bool IsApiWorking { get; set; }
        public static bool IsApiWorking_Old { get; set; }
        public static bool IsDBConnected_Old { get; set; }
        /// <summary>
        /// Starts at -1, the hidden state, as the instance value does.
        /// </summary>
        public static int IsDuplexWorking_Old { get; set; } = -1;
        public static int IsDwt1DuplexWorking_Old { get; set; } = -1;
        public static int IsDwt2DuplexWorking_Old { get; set; } = -1;
        public static int IsBoss1DuplexWorking_Old { get; set; } = -1;
        public static int IsBoss2DuplexWorking_Old { get; set; } = -1;

        public bool IsDBConnected { get; set; }
        public int IsDuplexWorking { get; set; } = -1;
        public int IsDwt1DuplexWorking { get; set; } = -1;
        public int IsDwt2DuplexWorking { get; set; } = -1;
        public int IsBoss1DuplexWorking { get; set; } = -1;
        public int IsBoss2DuplexWorking { get; set; } = -1;
    }
}
