/*
 * A user control whose Init builds a view model from WaitCircle and makes it the data context of
 * mainGrid.
 */
namespace JalvaRen.Middleware.UI.Control.UC
{
    using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    using JalvaRen.Middleware.Common.Imp.Base;
    using JalvaRen.Middleware.UI.Control.UCView;
    using System.Windows.Controls;

    /// <summary>
    /// UcCloudSupplyChainAdmin.xaml 的交互逻辑
    /// </summary>
    public partial class UcCloudSupplyChainAdmin : UserControl
    {
        public UcCloudSupplyChainAdmin()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read only inside Init, so assign it first; a later assignment does not reach the view
        /// model already built.
        /// </summary>
        public IWaitCircle WaitCircle { get; set; }

        private BaseViewModel _viewModel;

        private UcCloudSupplyChainAdminViewModel CreateUcCloudSupplyChainBuyerViewModel()
        {
            return new UcCloudSupplyChainAdminViewModel(this.WaitCircle);
        }
        public void Init()
        {
            // Each call replaces any earlier view model.
            this._viewModel = this.CreateUcCloudSupplyChainBuyerViewModel();
            this.mainGrid.DataContext = _viewModel;
        }

    }
}
