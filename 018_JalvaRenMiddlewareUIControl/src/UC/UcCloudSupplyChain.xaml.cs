/*
 * Hosts the manage and buyer tabs, handing both the wait circle given to the constructor. It then
 * announces through the global event dispatcher whenever one of these tabs loads while it is the
 * selected one.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Windows;
using System.Windows.Controls;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcCloudSupplyChain.xaml 的交互逻辑
    /// </summary>
    public partial class UcCloudSupplyChain : System.Windows.Controls.UserControl
    {
        IWaitCircle _waitCircle = null;
        public UcCloudSupplyChain(IWaitCircle waitCircle)
        {
            InitializeComponent();

            _waitCircle = waitCircle;
            Init();
        }

        void Init()
        {
            // Each tab receives the wait circle before its Init call, and the Loaded handlers are
            // attached last.
            this.tabItemManage.WaitCircle = this._waitCircle;
            this.tabItemBuyer.WaitCircle = this._waitCircle;
            tabItemManage.Init();
            tabItemBuyer.Init();
            tabItemManage.Loaded += TabItem_Loaded;
            tabItemBuyer.Loaded += TabItem_Loaded;
        }

        /// <summary>
        /// The event is dispatched only if the loaded tab is also the selected index, 0 for manage
        /// and 2 for buyer. WPF raises Loaded again each time an element re-enters the visual tree,
        /// so the same id may be dispatched repeatedly.
        /// </summary>
        void TabItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (e.Source == tabItemManage && this.tbMainTabControl.SelectedIndex == 0)
            {
                GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.CloudSupplyChainTabItemSelected_Manage);
            }
            else if (e.Source == tabItemBuyer && this.tbMainTabControl.SelectedIndex == 2)
            {
                GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.CloudSupplyChainTabItemSelected_Buyer);
            }
        }
    }
}
