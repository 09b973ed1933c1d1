/*
 * Hosts the supply-chain management page. The constructor only builds the XAML; the view model and
 * pager setup come later, in Init.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 云供应链运营管理页：供应商列表(分页)与授权、绑定操作，数据来自UcCloudSupplyChainManageViewModel
    /// </summary>
    public partial class UcCloudSupplyChainManage : UserControl
    {
        public UcCloudSupplyChainManage()
        {
            InitializeComponent();
        }

        public IWaitCircle WaitCircle { get; set; }

        public UcCloudSupplyChainManageViewModel ViewModel { get; set; }

        /// <summary>
        /// WaitCircle须先设置
        /// </summary>
        public void Init()
        {
            // Page sizes 20, 40, 80, 100 and 200 are set on the pager, starting at 20, before the
            // view model receives it. WaitCircle is passed straight into the view model, and
            // ViewModel stays null until Init runs.
            ucPageControl.PageNumArray = new ObservableCollection<int>() { 20, 40, 80, 100, 200 };
            ucPageControl.PageNum = 20;
            ViewModel = new UcCloudSupplyChainManageViewModel(WaitCircle, ucPageControl);
            mainGrid.DataContext = ViewModel;
        }
    }
}
