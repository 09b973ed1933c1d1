using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    /// <summary>
    /// 带按钮菜单的树节点
    /// </summary>
    public class TreeNodeEx : TreeNode
    {
        /// <summary>
        /// Creates a node with no button menu, so no caption is drawn and clicks open nothing.
        /// </summary>
        public TreeNodeEx(string text) : base(text)
        {
        }

        public TreeNodeEx(string text, TreeButtonMenu menu) : base(text)
        {
            TreeButtonMenu = menu;
        }

        public TreeButtonMenu TreeButtonMenu { get; private set; }

        /// <summary>
        /// Adds a child node and returns it, so further children can be chained onto it.
        /// </summary>
        public TreeNodeEx AddTreeNode(string text, TreeButtonMenu menu = null)
        {
            var node = new TreeNodeEx(text, menu);
            Nodes.Add(node);
            return node;
        }

        /// <summary>
        /// 更换节点的按钮菜单（可在非界面线程调用）
        /// </summary>
        public void ReplaceTreeButtonMenu(TreeButtonMenu menu)
        {
            // The menu is stored first. A tree that is not yet shown still picks it up when it is
            // first drawn.
            TreeButtonMenu = menu;
            var tv = TreeView;
            // Without a handle there is nothing to repaint, and BeginInvoke would fail.
            if (tv == null || !tv.IsHandleCreated)
            {
                return;
            }
            if (tv.InvokeRequired)
            {
                // Only queued to the UI thread. The caption changes on the next paint, not before
                // this call returns.
                tv.BeginInvoke(new MethodInvoker(tv.Invalidate));
            }
            else
            {
                tv.Invalidate();
            }
        }
    }
}
