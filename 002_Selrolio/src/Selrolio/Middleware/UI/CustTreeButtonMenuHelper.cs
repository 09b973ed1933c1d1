/*
 * Builds the three button menus for merchant tree nodes: a stopped store gets start and delete, a
 * running store gets stop and delete, and the trailing add node gets add merchant.
 */
using Selrolio.Middleware.UI.Controls.TreeViewEx;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 商户树的按钮菜单：停止状态的门店（启动、删除）、运行状态的门店（停止、删除）、末尾的添加节点
    /// </summary>
    public static class CustTreeButtonMenuHelper
    {
        public static TreeButtonMenu GetStartBtnMenu(TreeViewEx tree, ButtonItemClickEventHandler startClick, ButtonItemClickEventHandler deleteClick)
        {
            // Each call returns a new menu bound to the given tree, and items appear in the order
            // they are chained.
            return new TreeButtonMenu(tree, "[已停止]").AddItem("启动", startClick).AddItem("删除", deleteClick);
        }

        public static TreeButtonMenu GetStopBtnMenu(TreeViewEx tree, ButtonItemClickEventHandler stopClick, ButtonItemClickEventHandler deleteClick)
        {
            return new TreeButtonMenu(tree, "[运行中]").AddItem("停止", stopClick).AddItem("删除", deleteClick);
        }

        public static TreeButtonMenu GetAddBtnMenu(TreeViewEx tree, ButtonItemClickEventHandler addClick)
        {
            return new TreeButtonMenu(tree, "＋ 添加商户").AddItem("添加商户", addClick);
        }
    }
}
