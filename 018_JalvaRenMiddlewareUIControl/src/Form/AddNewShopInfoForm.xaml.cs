/*
 * Modal dialog that wraps the ucShopInfoConfig control for choosing shop info. The constructor
 * shows the control's combo-box data and hides its shop-info and branch parts. It also gives the
 * control's view model both the caller's wait indicator and this window's own mainWindowWait. The
 * confirm button only raises ConfirmEvent with the form, leaving any follow-up to the subscriber.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// AddNewShopInfoForm.xaml 的交互逻辑
    /// </summary>
    public partial class AddNewShopInfoForm : Window
    {
        private IWaitCircle waitCircle = null;

        public event Action<AddNewShopInfoForm> ConfirmEvent = null;

        public AddNewShopInfoForm(IWaitCircle waitCircle)
        {
            InitializeComponent();
            // The casts below assume the control's ViewModel is a ShopInfoConfigViewModel. For any
            // other type, `as` yields null and the assignments throw.
            this.ucShopInfoConfig.SetCbDataVis(Visibility.Visible);
            (this.ucShopInfoConfig.ViewModel as UCView.ShopInfoConfigViewModel).ShopInfoVis = Visibility.Hidden;
            (this.ucShopInfoConfig.ViewModel as UCView.ShopInfoConfigViewModel)._waitCircle = waitCircle;
            (this.ucShopInfoConfig.ViewModel as UCView.ShopInfoConfigViewModel)._csptWaitCircle = this.mainWindowWait;
            this.ucShopInfoConfig.SetBranchNotVis();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
        }



        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Raising ConfirmEvent does not close the window. The dialog stays open until it is
            // closed some other way.
            if (ConfirmEvent != null)
            {
                ConfirmEvent(this);
            }
        }

        public void SetProductCode(string productCode)
        {
            // Forwards the product code to the embedded control, which the caller sets before
            // ShowDialog.
            this.ucShopInfoConfig.SetProductCode(productCode);
        }

        public void SetCustIdItem(string custId,string serverName)
        {
        }
    }
}
