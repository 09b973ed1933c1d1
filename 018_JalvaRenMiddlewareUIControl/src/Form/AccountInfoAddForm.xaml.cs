/*
 * Hosts the add-account view model for one customer id in a window the size of the main window.
 * The constructor binds the view model to mainGrid and subscribes to the model's close and confirm
 * events. The window closes when the model asks to close, when a confirm result reports success,
 * or when the close button is clicked.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.FormView;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// AccountInfoAddForm.xaml 的交互逻辑
    /// </summary>
    public partial class AccountInfoAddForm : Window
    {
        public BaseViewModel ViewModel { set; get; }

        private IWaitCircle _waitCircle = null;

        public AccountInfoAddForm(IWaitCircle waitCircle, string custId)
        {
            InitializeComponent();
            _waitCircle = waitCircle;
            // Init must follow InitializeComponent and the _waitCircle assignment, because it
            // reads mainGrid and hands _waitCircle to the view model's constructor.
            this.Init(custId);
        }

        private void Init(string custId)
        {
            // Application.Current.MainWindow must already exist when this window is built, or
            // reading its size throws.
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            ViewModel = CreateAccountInfoAddViewModel(custId);
            mainGrid.DataContext = ViewModel;
        }

        private AccountInfoAddViewModel CreateAccountInfoAddViewModel(string custId)
        {
            var ativationCode = new AccountInfoAddViewModel(_waitCircle, this, custId);
            ativationCode.CloseEvent += Res_CloseEvent;
            ativationCode.ConfirmEvent += Res_ConfirmEvent;
            return ativationCode;
        }

        private void Res_ConfirmEvent(AccountInfoAddResModel resModel)
        {
            // Only a successful result closes the window, so a failed confirm leaves the form
            // open. Dispatcher.Invoke runs Close on the window's thread, whichever thread raised
            // the event.
            if (resModel.ResVal)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            }
        }

        private void Res_CloseEvent()
        {
            this.Close();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, which this handler's event ensures.
            DragMove();
        }
    }

}
