/*
 * Binds Content to ItemContent on the inherited DataContext, so changing that property swaps the
 * page shown.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 主界面右侧的页面区：显示DataContext(UcMainViewModel等)的ItemContent，即左侧菜单选中项的页面
    /// </summary>
    public class UcContentControl : ContentControl
    {
        public UcContentControl()
        {
            this.SetBinding(ContentProperty, new Binding("ItemContent"));
        }
    }
}
