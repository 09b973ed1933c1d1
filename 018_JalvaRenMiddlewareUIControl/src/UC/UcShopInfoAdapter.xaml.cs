/*
 * Switches between two shop-info editors by product code. Product "15" shows a grid bound to a
 * lazily created WxCsptShopInfoConfigViewModel; any other code shows the standard
 * UcShopInfoConfig. After SetChild returns, ViewModel refers to the editor that is visible.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 设置向导第三步：按产品显示门店信息配置(UcShopInfoConfig)，
    /// 产品"15"(分库)则显示分库客户列表(WxCsptShopInfoConfigViewModel)
    /// </summary>
    public partial class UcShopInfoAdapter : UserControl, IBaseView
    {
        private IWaitCircle _waitCircle;
        private WxCsptShopInfoConfigViewModel _wxCsptViewModel;

        public ConfigItemViewModel ViewModel { get; set; }

        public UcShopInfoAdapter(IWaitCircle waitCircle)
        {
            InitializeComponent();
            _waitCircle = waitCircle;
            (ucShopInfoConfig.ViewModel as ShopInfoConfigViewModel)._waitCircle = waitCircle;
            ViewModel = ucShopInfoConfig.ViewModel;
        }

        /// <summary>
        /// 按产品代码切换显示的配置页与ViewModel
        /// </summary>
        public void SetChild(string productCode)
        {
            Action act = () =>
            {
                if (productCode == "15")
                {
                    // Created once and reused on later switches, so its state survives changing
                    // the product back and forth.
                    if (_wxCsptViewModel == null)
                    {
                        _wxCsptViewModel = new WxCsptShopInfoConfigViewModel(_waitCircle);
                        wxCsptGrid.DataContext = _wxCsptViewModel;
                    }
                    ViewModel = _wxCsptViewModel;
                    wxCsptGrid.Visibility = Visibility.Visible;
                    ucShopInfoConfig.Visibility = Visibility.Collapsed;
                }
                else
                {
                    ViewModel = ucShopInfoConfig.ViewModel;
                    ucShopInfoConfig.Visibility = Visibility.Visible;
                    wxCsptGrid.Visibility = Visibility.Collapsed;
                }
            };
            // Runs inline on the UI thread and otherwise uses the synchronous Invoke, so SetChild
            // returns only after ViewModel and both visibilities are updated.
            if (Dispatcher.CheckAccess())
            {
                act();
            }
            else
            {
                Dispatcher.Invoke(act);
            }
        }
    }
}
