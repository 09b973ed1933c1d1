/*
 * Hosts the grant configuration view: it picks whether the customer data selector is shown, builds
 * a UcMainGrantConfigViewModel and binds it to mainGrid. The view model raises events that this
 * control turns into modal add/update account forms or into updates of the header "select all"
 * checkbox. The header checkbox and the view model sync both ways, and the _triChecked flag keeps
 * the two directions from feeding back into each other.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcMainGrantConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcMainGrantConfig : UserControl
    {
        private IWaitCircle _waitCircle;
        /// <summary>
        /// Set only when the header checkbox's Loaded event fires, so until then item status
        /// changes are not mirrored to it.
        /// </summary>
        private CheckBox _allCheckBox;
        private Common.Imp.Base.BaseViewModel _viewModel;
        /// <summary>
        /// True only while Res_ItemCheckedStatusChanged sets the header checkbox, telling the
        /// Checked/Unchecked handlers to ignore that change.
        /// </summary>
        private bool _triChecked;
        public UcMainGrantConfig(IWaitCircle waitCircle)
        {
            InitializeComponent();
            this._waitCircle = waitCircle;
            // Init uses _waitCircle for the view model, so it must run after the field is
            // assigned.
            Init();
        }

        private void Init()
        {
            // cbCustData is shown only when the configured product code is "15", otherwise it is
            // collapsed and takes no layout space.
            if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
            {
                this.cbCustData.Visibility = Visibility.Visible;
            }
            else
            {
                this.cbCustData.Visibility = Visibility.Collapsed;
            }
            this._viewModel = CreateUcMainGrantConfigViewModel();
            this.mainGrid.DataContext = _viewModel;
        }

        private UcMainGrantConfigViewModel CreateUcMainGrantConfigViewModel()
        {
            UcMainGrantConfigViewModel viewModel = new UcMainGrantConfigViewModel(_waitCircle);
            viewModel.ItemCheckedStatusChanged += Res_ItemCheckedStatusChanged;
            viewModel.ShowAccountInfoAdd += Res_ShowAccountInfoAdd;
            viewModel.ShowAccountInfoUpdate += Res_ShowAccountInfoUpdate;
            return viewModel;
        }

        private void Res_ItemCheckedStatusChanged(bool obj)
        {
            if (_allCheckBox != null)
            {
                // Without the guard, setting IsChecked would fire CheckBox_Checked/UnChecked and
                // push the value back to every item through SetAllCheckStatus.
                _triChecked = true;
                _allCheckBox.IsChecked = obj;
                _triChecked = false;
            }
        }

        private void Res_ShowAccountInfoUpdate(IWaitCircle waitCircle, int accountId, string mobile, string name, string position, DateTime? firstUseTime, DateTime? lastUseTime, DateTime? validTerm, int isAdmin)
        {
            // custId stays null when no customer is selected or the selected one has no CustId.
            string custId = null;
            custgroupinfo cust = (_viewModel as UcMainGrantConfigViewModel).SelectedCustData;
            if (cust!=null)
            {
                if (cust.CustId != null)
                {
                    custId = cust.CustId.ToString();
                }
            }
            AccountInfoUpdateForm form = new AccountInfoUpdateForm(waitCircle, accountId, mobile, name, position, firstUseTime, lastUseTime, validTerm, isAdmin,custId);
            // Owned by the main window and shown modally, so this call blocks until the form
            // closes.
            form.Owner = Application.Current.MainWindow;
            form.ShowDialog();
        }

        private void Res_ShowAccountInfoAdd(IWaitCircle waitCircle, string custId)
        {
            AccountInfoAddForm form = new AccountInfoAddForm(waitCircle, custId);
            form.Owner = Application.Current.MainWindow;
            form.ShowDialog();
        }

        /// <summary>
        /// Runs the account query with an empty filter each time the control is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (_viewModel as UcMainGrantConfigViewModel).OnQueryAccountInfo(string.Empty);
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (!_triChecked)
            {
                CheckBox box = sender as CheckBox;
                // Checked and Unchecked fire only for the true and false states, so
                // IsChecked.Value has a value here.
                if (box != null)
                {
                    (_viewModel as UcMainGrantConfigViewModel).SetAllCheckStatus(box.IsChecked.Value);
                }
            }
        }

        private void CheckBox_UnChecked(object sender, RoutedEventArgs e)
        {
            if (!_triChecked)
            {
                CheckBox box = sender as CheckBox;
                if (box != null)
                {
                    (_viewModel as UcMainGrantConfigViewModel).SetAllCheckStatus(box.IsChecked.Value);
                }
            }
        }

        private void dgTitleCheckBox_Loaded(object sender, RoutedEventArgs e)
        {
            _allCheckBox = sender as CheckBox;
        }
    }
}
