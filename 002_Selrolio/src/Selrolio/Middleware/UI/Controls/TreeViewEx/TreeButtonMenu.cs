using System.Collections.Generic;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    public delegate void ButtonItemClickEventHandler(ButtonItemClickEventArgs e);

    /// <summary>
    /// 菜单项点击参数：被点击菜单所属的节点
    /// </summary>
    public class ButtonItemClickEventArgs
    {
        public ButtonItemClickEventArgs(TreeNode node, ButtonItem item)
        {
            Node = node;
            Item = item;
        }

        public TreeNode Node { get; private set; }
        public ButtonItem Item { get; private set; }
    }

    public class ButtonItem
    {
        public string Text { get; set; }
        public ButtonItemClickEventHandler Click { get; set; }
    }

    /// <summary>
    /// 树节点的按钮菜单：Caption 显示在节点文字后面，Items 在点击节点时弹出。多个节点可共用一个菜单
    /// </summary>
    public class TreeButtonMenu
    {
        public TreeButtonMenu(TreeViewEx treeView, string caption)
        {
            TreeView = treeView;
            Caption = caption;
        }

        public TreeViewEx TreeView { get; private set; }
        public string Caption { get; set; }
        public List<ButtonItem> Items { get; } = new List<ButtonItem>();

        public TreeButtonMenu AddItem(string text, ButtonItemClickEventHandler click)
        {
            Items.Add(new ButtonItem { Text = text, Click = click });
            return this;
        }

        /// <summary>
        /// 在节点处弹出菜单
        /// </summary>
        public void Show(TreeNode node, System.Drawing.Point location)
        {
            var cms = new ContextMenuStrip();
            foreach (var item in Items)
            {
                var current = item;
                cms.Items.Add(current.Text, null, (s, e) => current.Click?.Invoke(new ButtonItemClickEventArgs(node, current)));
            }
            cms.Closed += (s, e) => TreeView.BeginInvoke(new MethodInvoker(cms.Dispose));
            cms.Show(TreeView, location);
        }
    }
}
