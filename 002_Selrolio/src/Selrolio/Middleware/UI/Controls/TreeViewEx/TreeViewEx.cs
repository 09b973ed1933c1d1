using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    /// <summary>
    /// 节点带按钮菜单的树：节点文字后显示菜单的 Caption；右键节点（或左键文字为空的节点）弹出菜单
    /// </summary>
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// The node under the mouse at the last move, or null over empty space.
        /// </summary>
        private TreeNode _hoverNode;

        public event TreeNodeMouseEnterEventHandler TreeNodeMouseEnter;
        public event TreeNodeMouseLeaveEventHandler TreeNodeMouseLeave;

        /// <summary>
        /// 主界面的商户树
        /// </summary>
        public bool IsMainFormCustTree { get; set; }

        public TreeNodeEx AddTreeNode(string text, TreeButtonMenu menu = null)
        {
            var node = new TreeNodeEx(text, menu);
            Nodes.Add(node);
            return node;
        }

        public TreeNodeEx InsertTreeNode(int index, string text, TreeButtonMenu menu = null)
        {
            var node = new TreeNodeEx(text, menu);
            Nodes.Insert(index, node);
            return node;
        }

        /// <summary>
        /// 全部节点（深度优先）
        /// </summary>
        public List<TreeNode> GetAllNodes()
        {
            var list = new List<TreeNode>();
            AddNodes(Nodes, list);
            return list;
        }

        private static void AddNodes(TreeNodeCollection nodes, List<TreeNode> list)
        {
            // Recursion depth equals tree depth.
            foreach (TreeNode node in nodes)
            {
                list.Add(node);
                AddNodes(node.Nodes, list);
            }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            // Plain TreeNode items and nodes without a menu give null here.
            var menu = (e.Node as TreeNodeEx)?.TreeButtonMenu;
            // A menu with no items is never shown, for either mouse button.
            if (menu == null || menu.Items.Count == 0)
            {
                return;
            }
            // Nodes with empty text open their menu on a left click as well. Others open it on a
            // right click only.
            if (e.Button == MouseButtons.Right || string.IsNullOrEmpty(e.Node.Text))
            {
                menu.Show(e.Node, e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var node = GetNodeAt(e.Location);
            // Leave always fires before enter. Moving to empty space fires only leave, because
            // GetNodeAt returns null there.
            if (node != _hoverNode)
            {
                if (_hoverNode != null)
                {
                    TreeNodeMouseLeave?.Invoke(new TreeNodeMouseLeaveEventArgs(_hoverNode));
                }
                _hoverNode = node;
                if (node != null)
                {
                    TreeNodeMouseEnter?.Invoke(new TreeNodeMouseEnterEventArgs(node));
                }
            }
        }

        /// <summary>
        /// Runs only when DrawMode is an owner-draw mode.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var menu = (e.Node as TreeNodeEx)?.TreeButtonMenu;
            var caption = menu?.Caption;
            var selected = (e.State & TreeNodeStates.Selected) != 0;
            var font = e.Node.NodeFont ?? Font;
            // Node text "A" with caption "[已停止]" draws "A  [已停止]". Empty text draws the caption
            // alone.
            var text = string.IsNullOrEmpty(caption) ? e.Node.Text : (string.IsNullOrEmpty(e.Node.Text) ? caption : e.Node.Text + "  " + caption);
            var size = TextRenderer.MeasureText(text ?? string.Empty, font);
            // The width follows the measured text, so the highlight covers the text and caption,
            // not the full row.
            var bounds = new Rectangle(e.Bounds.X, e.Bounds.Y, size.Width, e.Bounds.Height);
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : BackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }
            TextRenderer.DrawText(e.Graphics, text, font, bounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            // Called after the custom drawing, so DrawNode handlers paint on top of it.
            base.OnDrawNode(e);
        }
    }
}
