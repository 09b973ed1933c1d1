/*
 * Hosts the shop information editor. It creates a ShopInfoConfigViewModel, binds it to mainGrid,
 * and answers the view model's ShowTokenEvent by opening TokenSetForm modally for the current
 * product code. The other public methods only toggle panels or pass the product code into the view
 * model.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 门店信息配置页：客户、经销商、联系人与门店字段绑定ShopInfoConfigViewModel；
    /// 视图模型要求输入Token时(ShowTokenEvent)打开TokenSetForm
    /// </summary>
    public partial class UcShopInfoConfig : UserControl, IBaseView
    {
        public ConfigItemViewModel ViewModel { get; set; }

        /// <summary>
        /// Passes a null wait circle to the main constructor.
        /// </summary>
        public UcShopInfoConfig()
            : this(null)
        {
        }

        public UcShopInfoConfig(IWaitCircle waitCircle)
        {
            InitializeComponent();
            var viewModel = new ShopInfoConfigViewModel(waitCircle);
            viewModel.ShowTokenEvent += ViewModel_ShowTokenEvent;
            ViewModel = viewModel;
            mainGrid.DataContext = ViewModel;
        }

        /// <summary>
        /// 分库客户下拉框(添加分库门店时显示)
        /// </summary>
        public void SetCbDataVis(Visibility visibility)
        {
            cbDataPanel.Visibility = visibility;
        }

        /// <summary>
        /// 隐藏客户信息部分，只留门店信息
        /// </summary>
        public void SetBranchNotVis()
        {
            clientPanel.Visibility = Visibility.Collapsed;
        }

        public void SetProductCode(string productCode)
        {
            // This is the code later handed to TokenSetForm when a token is requested.
            ViewModel.ProductCode = productCode;
        }

        private void ViewModel_ShowTokenEvent()
        {
            // The form is always created on the UI thread through the application dispatcher, and
            // Invoke blocks the raising thread until the dialog closes.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                TokenSetForm form = new TokenSetForm(ViewModel.ProductCode)
                {
                    Owner = Application.Current.MainWindow
                };
                form.ShowDialog();
            }));
        }
    }
}
