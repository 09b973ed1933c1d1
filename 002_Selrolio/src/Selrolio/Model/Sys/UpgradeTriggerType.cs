/*
 * Explicit values keep each member's number fixed; UpgradeSetForm raises the manual trigger, value
 * 2.
 */
namespace Selrolio.Model.Sys
{
    /// <summary>
    /// 升级检测的触发来源
    /// </summary>
    public enum UpgradeTriggerType
    {
        程序开始运行_查询升级 = 0,
        程序运行时_查询升级 = 1,
        手动_查询升级 = 2,
    }

    /// <summary>
    /// 服务器返回的升级类型
    /// </summary>
    public enum UpgradeType
    {
        普通类型 = 0,
        强制类型 = 1,
    }
}
