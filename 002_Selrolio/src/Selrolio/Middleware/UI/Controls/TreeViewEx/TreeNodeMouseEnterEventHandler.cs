/*
 * Declares a callback type that takes only the mouse-enter event arguments, with no sender
 * parameter.
 */
namespace Selrolio.Middleware.UI.Controls.TreeViewEx
{
    public delegate void TreeNodeMouseEnterEventHandler( TreeNodeMouseEnterEventArgs e );
}
