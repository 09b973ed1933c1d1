/*
 * Shows a modal dialog, sized to the application's main window, whose content is bound to a
 * BingOrangModel built for one customer id. The form wires its own close and confirm handlers to
 * that view model's events. A confirm from the view model closes the window on the UI thread and
 * then raises the form's ConfirmEvent to whoever opened it. The window can be dragged by its grid
 * and closed by its close button.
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
    /// BingOrang.xaml 的交互逻辑
    /// </summary>
    public partial class BingOrang : Window
    {
        private IWaitCircle _iWaitCircle;
        /// <summary>
        /// Must be set before Init runs, because the view model is built from this value.
        /// </summary>
        public int CustId;
        public BaseViewModel ViewModel { get; set; }
        public event Action ConfirmEvent;
        public BingOrang(IWaitCircle waitCircle, int Cust)
        {
            InitializeComponent();
            this.CustId = Cust;
            // The view model is given the window's own mainWindowWait indicator.
            this._iWaitCircle = this.mainWindowWait;
            Init();
        }

        private void Init()
        {
            // Copies the main window's size so the dialog covers the same area;
            // Application.Current.MainWindow must already exist.
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            this.ViewModel = this.CreateNGwdAddViewModel();
            this.mainGrid.DataContext = this.ViewModel;
        }

        private BingOrangModel CreateNGwdAddViewModel()
        {
            var viewModel = new BingOrangModel(this._iWaitCircle, this.CustId);
            viewModel.CloseEvent += this.Res_CloseEvent;
            viewModel.ConfirmEvent += this.Res_ConfirmEvent;
            return viewModel;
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
        /// <summary>
        /// Runs through the dispatcher so the view model can raise confirm from a worker thread;
        /// the window closes first, then subscribers are told.
        /// </summary>
        private void Res_ConfirmEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Close();
                if (ConfirmEvent != null)
                {
                    ConfirmEvent();
                }
            }));
        }
    }
}
