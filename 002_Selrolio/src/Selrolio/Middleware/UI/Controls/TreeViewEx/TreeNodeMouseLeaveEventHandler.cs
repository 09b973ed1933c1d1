/*
 * Declares a callback type that takes only the mouse-leave event arguments, with no sender
 * parameter.
 */
namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    public delegate void TreeNodeMouseLeaveEventHandler( TreeNodeMouseLeaveEventArgs e );
}
