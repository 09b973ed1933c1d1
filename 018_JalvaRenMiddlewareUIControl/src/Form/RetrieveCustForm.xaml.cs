/*
 * Shows a dialog, sized to the main window, bound to a RetrieveCustModel that it creates itself
 * with the window's own wait indicator. Callers configure it after construction:
 * SetRetrieveSuccessEvent subscribes to the view model's success event with a customer id and
 * string, and SetProductCode stores the product code on both the form and the view model. A close
 * raised by the view model, or the close button, shuts the window.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.FormView;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// RetrieveCustForm.xaml 的交互逻辑
    /// </summary>
    public partial class RetrieveCustForm : Window
    {
        private IWaitCircle _iWaitCircle;
        public BaseViewModel ViewModel { get; set; }
        /// <summary>
        /// Mirror of the code last passed to SetProductCode; empty until then.
        /// </summary>
        public string ProductCode = string.Empty;
        public RetrieveCustForm(IWaitCircle waitCircle)
        {
            InitializeComponent();
            this._iWaitCircle = this.mainWindowWait;
            Init();
        }

        private void Init()
        {
            // Application.Current.MainWindow must exist when the form is constructed.
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            this.ViewModel = this.CreateNGwdAddViewModel();
            this.mainGrid.DataContext = this.ViewModel;
        }

        private RetrieveCustModel CreateNGwdAddViewModel()
        {
            var viewModel = new RetrieveCustModel(this._iWaitCircle);
            viewModel.CloseEvent += this.Res_CloseEvent;
            return viewModel;
        }

        /// <summary>
        /// The cast is valid because Init always assigns a RetrieveCustModel; calling this twice
        /// subscribes the action twice.
        /// </summary>
        public void SetRetrieveSuccessEvent(Action<int, string> act)
        {
            (ViewModel as RetrieveCustModel).RetrieveSuccessEvent += act;
        }

        /// <summary>
        /// Should be called before retrieval starts so the view model searches with this code.
        /// </summary>
        public void SetProductCode(string productCode)
        {
            ProductCode = productCode;
            (ViewModel as RetrieveCustModel).ProductCode = productCode;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        private void Res_CloseEvent()
        {
            this.Close();
        }
    }
}
