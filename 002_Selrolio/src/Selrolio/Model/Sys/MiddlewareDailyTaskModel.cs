using System;

namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 助手运行期间的升级状态
    /// </summary>
    public static class MiddlewareDailyTaskModel
    {
        /// <summary>
        /// 已启动升级程序
        /// </summary>
        public static bool IsUpgrading { get; set; }
        /// <summary>
        /// 升级提示框正在显示
        /// </summary>
        public static bool IsUpgradeMessageBoxShow { get; set; }
        /// <summary>
        /// 主界面的升级检测（由升级设置、定时任务调用）
        /// </summary>
        public static Action<UpgradeTriggerType> RunMainFormUIUpgradeCallBack { get; set; }
    }
}
