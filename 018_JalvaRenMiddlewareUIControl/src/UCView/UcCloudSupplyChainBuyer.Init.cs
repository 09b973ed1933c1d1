/*
 * Sets up the buyer page: Init fills the pager's size choices, builds the view model from
 * WaitCircle and the pager, and binds the view model to mainGrid.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.Collections.ObjectModel;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 云供应链采购商管理页：WaitCircle设置后Init创建UcCloudSupplyChainBuyerViewModel并绑定
    /// </summary>
    public partial class UcCloudSupplyChainBuyer
    {
        public IWaitCircle WaitCircle { get; set; }

        public UcCloudSupplyChainBuyerViewModel ViewModel { get; set; }

        /// <summary>
        /// WaitCircle must be set before Init, because Init hands it to the view model. Calling
        /// Init again replaces ViewModel.
        /// </summary>
        public void Init()
        {
            ucPageControl.PageNumArray = new ObservableCollection<int>() { 20, 40, 80, 100, 200 };
            ucPageControl.PageNum = 20;
            ViewModel = new UcCloudSupplyChainBuyerViewModel(WaitCircle, ucPageControl);
            mainGrid.DataContext = ViewModel;
        }
    }
}
