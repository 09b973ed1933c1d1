/*
 * Tab host control that stores the wait circle passed to its constructor; its load and
 * selection-change handlers are empty.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcMainTabMain.xaml 的交互逻辑
    /// </summary>
    public partial class UcMainTabMain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Supplied by the caller and kept for the lifetime of this control; the shown code never
        /// reads it.
        /// </summary>
        private IWaitCircle _waitCircle;
        public UcMainTabMain(IWaitCircle waitCircle)
        {
            this.InitializeComponent();
            _waitCircle = waitCircle;
        }
        private void AdminItem_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void tbMainTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {


        }
    }
}
