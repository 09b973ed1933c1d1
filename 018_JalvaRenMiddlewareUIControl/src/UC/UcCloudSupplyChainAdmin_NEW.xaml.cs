/*
 * Hosts the administrator page. The constructor creates its view model with the given wait circle
 * and binds it to mainGrid, and every Loaded event asks the view model to load its data.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 管理员设置页(主界面左侧菜单)：微信扫码绑定/解绑管理员，授权/取消授权经销商，
    /// 数据来自UcCloudSupplyChainAdmin_NEWViewModel，页面显示时加载
    /// </summary>
    public partial class UcCloudSupplyChainAdmin_NEW : UserControl
    {
        public UcCloudSupplyChainAdmin_NEWViewModel ViewModel { get; set; }

        public UcCloudSupplyChainAdmin_NEW(IWaitCircle waitCircle)
        {
            InitializeComponent();
            ViewModel = new UcCloudSupplyChainAdmin_NEWViewModel(waitCircle);
            mainGrid.DataContext = ViewModel;
        }

        /// <summary>
        /// WPF can raise Loaded again when the control is re-added to the visual tree, so OnLoad
        /// runs on each display, not only the first.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ViewModel.OnLoad();
        }
    }
}
