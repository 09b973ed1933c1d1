using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    /// <summary>
    /// Raised by TreeViewEx when the mouse moves onto a node.
    /// </summary>
    public class TreeNodeMouseEnterEventArgs
    {
        public TreeNodeMouseEnterEventArgs(TreeNode node)
        {
            Node = node;
        }

        public TreeNode Node { get; private set; }
    }

    /// <summary>
    /// Raised for the node the mouse left, before any enter for the next node.
    /// </summary>
    public class TreeNodeMouseLeaveEventArgs
    {
        public TreeNodeMouseLeaveEventArgs(TreeNode node)
        {
            Node = node;
        }

        public TreeNode Node { get; private set; }
    }
}
