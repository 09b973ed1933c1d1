/*
 * Lets the user pick a product type and then restarts the main screen with it. A
 * ChangeProductFormViewModel drives the dialog and calls back into the form: GetProductId reads
 * the selection from the embedded product chooser, ValidEvent checks it, and CloseEvent or
 * ConfirmEvent run StartMain. StartMain hides the main window, runs the callback passed to the
 * constructor, and closes the dialog. ProductId and ProductIdExt are shared state written by the
 * selection read and consumed by validation. All window work is marshalled through the dispatcher
 * so the view model may call these handlers off the UI thread.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.UI.Control;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.FormView;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// ChangeProductForm.xaml 的交互逻辑
    /// </summary>
    public partial class ChangeProductForm : Window
    {
        private IWaitCircle _iWaitCircle;
        public String ProductId { get; set; }
        public String ProductIdExt { get; set; }
        /// <summary>
        /// Callback that rebuilds the main screen; StartMain invokes it.
        /// </summary>
        private Action initMain;
        public ChangeProductForm(Action frm)
        {
            InitializeComponent();
            this._iWaitCircle = this.mainWindowWait;
            this.DataContext = this.CreateGwdAddViewModel();
            initMain = frm;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private ChangeProductFormViewModel CreateGwdAddViewModel()
        {
            var viewModel = new ChangeProductFormViewModel(this._iWaitCircle);
            viewModel.ValidEvent += this.Res_ValidEvent;
            viewModel.CloseEvent += this.Res_CloseEvent;
            viewModel.ConfirmEvent += this.Res_ConfirmEvent;
            viewModel.GetProductId += this.Res_GetProductIdEvent;
            return viewModel;
        }

        /// <summary>
        /// Closes without calling StartMain, so the main screen is not rebuilt.
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// A close from the view model goes through StartMain just like a confirm.
        /// </summary>
        private void Res_CloseEvent()
        {
            StartMain();
        }
        /// <summary>
        /// Reads the chooser's selected item on the UI thread; if nothing is selected, ProductId
        /// and ProductIdExt keep their previous values and that older id is returned.
        /// </summary>
        private String Res_GetProductIdEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                ProductItemModel productItemModel = ((ChooseProductViewModel)this.ucChooseProduct.ViewModel).SelectedItem;
                if (productItemModel != null)
                {
                    ProductId = productItemModel.Code;
                    ProductIdExt = productItemModel.CodeExt;
                }
            }));
            return ProductId;
        }
        /// <summary>
        /// Works on the ProductId and ProductIdExt last stored by Res_GetProductIdEvent; returns
        /// false after showing an alert in either failure case.
        /// </summary>
        public bool Res_ValidEvent()
        {

            // A null, empty or whitespace id means no product was chosen.
            if (String.IsNullOrWhiteSpace(ProductId))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    WinMsgAlertEx msg = new WinMsgAlertEx("提示", "请选择正确的产品类型", true);
                    msg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    msg.ShowDialog();
                    Boolean res = (Boolean)msg.ResVal;
                }));
                return false;
            }
            else
            {
                // The code and its extension are checked against the business database's
                // configured product type.
                if (!BusinessFactory.CreateBusinessBase().CheckConfigVersion(ProductId, ProductIdExt))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        WinMsgAlertEx msg = new WinMsgAlertEx("提示", "当前选择的产品类型与业务库的产品类型不匹配", true);
                        msg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        msg.ShowDialog();
                        Boolean res = (Boolean)msg.ResVal;
                    }));
                    return false;
                }
            }
            return true;
        }
        private void Res_ConfirmEvent()
        {

            StartMain();
        }

        private void StartMain()
        {
            // Hides the main window before initMain runs, then closes this dialog; all three steps
            // happen in one dispatcher call on the UI thread.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Application.Current.MainWindow.Visibility = Visibility.Hidden;
                initMain();
                Close();
            }));

        }
    }
}
