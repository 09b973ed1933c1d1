/*
 * Window wrapper for ZzgZfAddViewModel. The view model is built with the window's own wait
 * indicator and the branch and account passed in. Its close request closes the window, and its
 * confirm closes the window and then raises the window's own ConfirmEvent.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.UI.Control.FormView;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 扫码购门店支付设置窗口：确认成功后关闭并通知ConfirmEvent
    /// </summary>
    public partial class ZzgZfAddForm : Window
    {
        public event Action ConfirmEvent;

        public ZzgZfAddViewModel ViewModel { get; set; }

        public ZzgZfAddForm(IWaitCircle waitCircle, string branchNo, string branchName, payaccount account)
        {
            InitializeComponent();
            ViewModel = new ZzgZfAddViewModel(mainWindowWait, branchNo, branchName, account);
            // Close runs through the window's dispatcher, so the close request can come from any
            // thread.
            ViewModel.CloseEvent += () => this.Dispatcher.Invoke(new Action(Close));
            ViewModel.ConfirmEvent += ViewModel_ConfirmEvent;
            mainGrid.DataContext = ViewModel;
        }

        private void ViewModel_ConfirmEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Closing comes before ConfirmEvent, so a listener that refreshes or opens another
                // window does so after this one is gone.
                Close();
                if (ConfirmEvent != null)
                {
                    ConfirmEvent();
                }
            }));
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
