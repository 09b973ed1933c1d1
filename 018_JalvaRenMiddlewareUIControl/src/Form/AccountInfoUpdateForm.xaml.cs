/*
 * Opens an edit window for an existing account, sized like the main window. The caller passes in
 * every current field value. Those values go into a new update view model, together with the admin
 * flag split into two radio states and the customer id. That model is then bound to mainGrid. The
 * window closes on the model's close event, on a successful confirm result, or on its close
 * button. The confirm result uses the same type as the add form.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.Boss;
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
    /// AccountInfoUpdateForm.xaml 的交互逻辑
    /// </summary>
    public partial class AccountInfoUpdateForm : Window
    {
        public BaseViewModel ViewModel { set; get; }

        private IWaitCircle _waitCircle = null;

        public AccountInfoUpdateForm(IWaitCircle waitCircle
            , int accountId
            , string mobile
            , string name
            , string position
            , DateTime? firstUseTime
            , DateTime? lastUseTime
            , DateTime? validTerm
            , Int32 isAdmin
            , string custId
            )
        {
            InitializeComponent();
            _waitCircle = waitCircle;
            // Init runs after InitializeComponent because it sets mainGrid.DataContext, and after
            // _waitCircle is stored because the view model takes it at construction.
            this.Init(accountId, mobile, name, position, firstUseTime, lastUseTime, validTerm, isAdmin, custId);
        }

        private void Init(int accountId, string mobile, string name, string position, DateTime? firstUseTime, DateTime? lastUseTime, DateTime? validTerm, Int32 isAdmin, string custId)
        {
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            // Despite its name, the factory called here builds an AccountInfoUpdateViewModel that
            // is pre-filled with the passed values.
            ViewModel = CreateAccountInfoAddViewModel(accountId, mobile, name, position, firstUseTime, lastUseTime, validTerm, isAdmin, custId);
            mainGrid.DataContext = ViewModel;
        }

        private AccountInfoUpdateViewModel CreateAccountInfoAddViewModel(int accountId
            , string mobile
            , string name
            , string position
            , DateTime? firstUseTime
            , DateTime? lastUseTime
            , DateTime? validTerm
            , Int32 isAdmin
            , string custId)
        {
            var ativationCode = new AccountInfoUpdateViewModel(_waitCircle, this)
            {
                AccountId = accountId,
                Mobile = mobile,
                Name = name,
                Position = position,
                FirstUseTime = firstUseTime,
                LastUseTime = lastUseTime,
                ValidTerm = validTerm,
                IsAdminChecked = (isAdmin == AccountAdminType.IsAdmin) ? true : false,
                NotAdminChecked = !(isAdmin == AccountAdminType.IsAdmin) ? true : false,
            };
            ativationCode.CloseEvent += Res_CloseEvent;
            ativationCode.ConfirmEvent += Res_ConfirmEvent;
            // CustId is set after the initializer but still before the model is returned and
            // bound, so bindings see it from the start.
            ativationCode.CustId = custId;
            return ativationCode;
        }

        private void Res_ConfirmEvent(AccountInfoAddResModel resModel)
        {
            // A failed result leaves the form open. A successful one closes it through the
            // dispatcher, so Close runs on the window's thread.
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
            DragMove();
        }

        private void mainWin_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }

}
