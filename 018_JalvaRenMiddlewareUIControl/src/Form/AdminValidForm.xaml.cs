/*
 * Asks for a password, checks it against administrator info fetched from a web API for one
 * customer id, and runs a callback on a match. The constructor loads that info with a POST. If the
 * request succeeds but returns no usable data, a QR code dialog is shown instead. A transport
 * failure or an exception shows an alert, and exceptions are also logged. Confirm retries the load
 * while nothing is loaded, then compares the typed password with the stored one.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using BaseApi = JalvaRen.Middleware.Common.WebApi.BaseApi;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// AdminValidForm.xaml 的交互逻辑
    /// </summary>
    public partial class AdminValidForm : Window
    {
        /// <summary>
        /// Stays -1 until the constructor assigns it. It is sent as CustId both in the info request
        /// and in the QR code input.
        /// </summary>
        private  int _custId = -1;
        /// <summary>
        /// Stays null until a load returns OK with data. Confirm treats null as the cue to retry
        /// the load.
        /// </summary>
        private manageinfo1 _adminInfo = null;
        /// <summary>
        /// Invoked only after a correct password, and after this window has already been closed.
        /// </summary>
        public Action ShowParentOperBtn;
        public AdminValidForm(int custId )
        {
            InitializeComponent();
            _custId = custId;
            LoadAdminProperty();
        }

        private void res_CloseEvent()
        {
            Close();
        }



        private void Grid_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        public void OnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        void OnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // Each click while nothing is loaded issues another request, so it can show the QR
            // dialog or an alert again.
            if (_adminInfo == null)
            {
                LoadAdminProperty();
            }
            if (_adminInfo != null)
            {
                // Trims the input and ignores case, so a typed "Abc " matches a stored "abc".
                if (string.Compare(txtPwd.Text.Trim(),_adminInfo.Password,true) ==0)
                {
                    Close();
                    if (ShowParentOperBtn != null)
                        ShowParentOperBtn();

                }
                else
                {
                    MsgAlertBox.Alert("提示", "密码不正确");
                }
            }
        }

        private void LoadAdminProperty()
        {
            try
            {
                // The body is built by concatenation, so custId 5 gives {"CustId":5}. Item1
                // reports success and Item2 holds the response body or the error text.
                var mm = HttpHelper.PostHttp(BaseApi.RequestUrl._baseUrl + "/api/base/Manage/GetManageInfo1", "{\"CustId\":" + _custId + "}");

                if (mm.Item1)
                {
                    var json = JsonHelper.JsonConvertDeserialize<DalvevioResult<manageinfo1>>(mm.Item2);
                    if (json.IsOk && json.data != null)
                    {
                        _adminInfo = json.data;
                    }
                    else
                    {
                        // Reached when the request itself succeeded but the result is not OK or
                        // has no data, so _adminInfo stays null.
                        ShowQrForm();
                    }

                }
                else
                {
                    MsgAlertBox.Alert("提示", "查询异常:"+mm.Item2);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "AdminValidForm.ini", ex);
                MsgAlertBox.Alert("提示", ex.Message);
            }
    

        }
        private void ShowQrForm()
        {
            var g = BusinessFactory.CreateBusinessBoss();
            // On the code "0000" the returned bytes become a bitmap in a modal dialog owned by the
            // main window, which blocks until it closes. Any other code alerts the returned msg.
            var mm = g.CreateQrCode(new ManageInput() { CustId=_custId});
            if (mm.code == "0000")
            {
                var qr = new ScanCodeForm() { Owner = Application.Current.MainWindow };
                qr.SetImg(mm.data.ByteArrayToBitmapimage());
                qr.ShowDialog();
          
            }
            else
                MsgAlertBox.Alert("提示", mm.msg);

        }
    }
}
