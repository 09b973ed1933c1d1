/*
 * Backs a WPF panel that manages two things for one customer: the admin account bound to it, and
 * the distributor authorization on it. The customer id comes from OprCustId. It is the customer
 * picked in the drop-down when the product code is "15", and the configured client code otherwise.
 * Each command runs its work inside _waitCircle.BeginExecute, asks the user to pick a customer
 * when there is no id, and puts dialogs and property updates on the UI dispatcher. Each successful
 * change ends in OnLoad, which reads the admin and grant state again and refreshes every bound
 * property. Picking a customer in the drop-down also calls OnLoad.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using System.Configuration;
using Factory = JalvaRen.Middleware.Business.Data.Factory;

namespace JalvaRen.Middleware.UI.Control.UCView
{
   
   public class UcCloudSupplyChainAdmin_NEWViewModel : BaseViewModel
    {
        /// <summary>
        /// The only place that runs background work: every command, OnLoad and LoadCustDataList
        /// pass their work to BeginExecute on this object.
        /// </summary>
        private Common.Component.SupportComponet.Imp.IWaitCircle _waitCircle;
        /// <summary>
        /// Starts at "1". After OnLoad it holds "1", "2" or "3", depending on whether
        /// GetNickNameAndMobile and then GetUserNoAndPwd found data; the unbind and QR code
        /// commands set it back to "1".
        /// </summary>
        private string _isAdmin = "1";
        private string _nickName;
        private string _tip;
        private string _mobile;
        private BitmapImage _adminCodeImg;
        private BitmapImage _adminInfoImg;
        private BitmapImage _isVisiEditOrgan;
        private Visibility _isbing;
        private Visibility _isremove;
        private string _organno;
        private string _organname;
        private string _organnamestr;
        private string _isgrant;
        private string _grant;
        private string _userNo;
        private string _password;
        private string _btnShowContent;
        /// <summary>
        /// Builds the five commands first, so they are ready when the view binds to them. It then
        /// reads static configuration, so SystemSetConfigHelper.Current must be filled before this
        /// view model is created.
        /// </summary>
        public UcCloudSupplyChainAdmin_NEWViewModel(Common.Component.SupportComponet.Imp.IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;

            this.UnBindingCommand = new SimpleCommand(OnUnBindingCommand);
            this.UnBindingCommand1 = new SimpleCommand(OnUnBindingCommand1);
            this.WeiXinCommand = new SimpleCommand(OnWeiXinCommand);
            this.BindingOrganCommand = new SimpleCommand(OnBindingOrganCommand);
            this.UnBindingOrganCommand = new SimpleCommand(OnUnBindingOrganCommand);

            // The ManageSite app setting wins; a missing, empty or blank value falls back to the
            // built-in default shown in Tip.
            var manageSite = ConfigurationManager.AppSettings["ManageSite"]?.ToString();
            Tip = string.IsNullOrWhiteSpace(manageSite) ? "http://ys-test.example:5000" : manageSite;
            // Shows the configured client as code followed by the name in brackets; for code "A1"
            // and name "Shop" the text after the label is "A1[Shop]".
            CustBranchInfoTip = "客户名称：" + SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode + "[" + SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientName + "]";
        }

        /// <summary>
        /// 是否是管理员
        /// </summary>
        public string IsAdmin
        {
            get { return _isAdmin; }
            set
            {
                _isAdmin = value;
                OnPropertyChanged("IsAdmin");
            }
        }
        public string NickName
        {
            get { return _nickName; }
            set
            {
                _nickName = value;
                OnPropertyChanged("NickName");
            }
        }
        /// <summary>
        /// 本站域名
        /// </summary>
        public string Tip
        {
            get { return _tip; }
            set
            {
                _tip = value;
                OnPropertyChanged("Tip");
            }
        }
        public string Mobile
        {
            get { return _mobile; }
            set
            {
                _mobile = value;
                OnPropertyChanged("Mobile");
            }
        }
        public BitmapImage AdminCodeImg
        {
            get { return _adminCodeImg; }
            set
            {
                _adminCodeImg = value;
                OnPropertyChanged("AdminCodeImg");
            }
        }
        public BitmapImage AdminInfoImg
        {
            get { return _adminInfoImg; }
            set
            {
                _adminInfoImg = value;
                OnPropertyChanged("AdminInfoImg");
            }
        }
        public BitmapImage IsVisiEditOrgan
        {
            get { return _isVisiEditOrgan; }
            set
            {
                _isVisiEditOrgan = value;
                OnPropertyChanged("IsVisiEditOrgan");
            }
        }
        /// <summary>
        /// OnLoad sets IsBing and IsRemove as opposites: the bind button shows while the grant is
        /// inactive and the remove button shows while it is active.
        /// </summary>
        public Visibility IsBing
        {
            get { return _isbing; }
            set
            {
                _isbing = value;
                OnPropertyChanged("IsBing");
            }
        }
        public Visibility IsRemove
        {
            get { return _isremove; }
            set
            {
                _isremove = value;
                OnPropertyChanged("IsRemove");
            }
        }
        public string OrganNo
        {
            get { return _organno; }
            set
            {
                _organno = value;
                OnPropertyChanged("OrganNo");
            }
        }
        /// <summary>
        /// Holds the distributor name that OnBindingOrganCommand sends back with
        /// UpdateCustOrganStatus; the text on screen comes from OrganNameStr, which OnLoad builds
        /// next to it.
        /// </summary>
        public string OrganName
        {
            get { return _organname; }
            set
            {
                _organname = value;
            }
        }
        public string OrganNameStr
        {
            get { return _organnamestr; }
            set
            {
                _organnamestr = value;
                OnPropertyChanged("OrganNameStr");
            }
        }
        /// <summary>
        /// OnLoad sets this to the colour name "green" for an active grant and "red" otherwise,
        /// together with the status text in Grant.
        /// </summary>
        public string IsGrant
        {
            get { return _isgrant; }
            set
            {
                _isgrant = value;
                OnPropertyChanged("IsGrant");
            }
        }
        public string Grant
        {
            get { return _grant; }
            set
            {
                _grant = value;
                OnPropertyChanged("Grant");
            }
        }

        public string UserNo
        {
            get { return _userNo; }
            set
            {
                _userNo = value;
                OnPropertyChanged("UserNo");
            }
        }

        /// <summary>
        /// GetUserNoAndPwd fills UserNo and this property only when the service returns a non-blank
        /// password.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }
        /// <summary>
        /// 绑定按钮显示内容
        /// </summary>
        public string BtnShowContent
        {
            get { return _btnShowContent; }
            set
            {
                _btnShowContent = value;
                OnPropertyChanged("BtnShowContent");
            }
        }

        /// <summary>
        /// 客户信息提示
        /// </summary>
        private string _CustBranchInfoTip;

        public string CustBranchInfoTip
        {
            get { return _CustBranchInfoTip; }
            set
            {
                _CustBranchInfoTip = value;
                OnPropertyChanged("CustBranchInfoTip");
            }
        }

        public ICommand UnBindingCommand { get; set; }
        public ICommand UnBindingCommand1 { get; set; }
        public ICommand WeiXinCommand { get; set; }
        public ICommand BindingOrganCommand { get; set; }
        public ICommand UnBindingOrganCommand { get; set; }

        /// <summary>
        /// Gives the customer id that every service call in this class converts with
        /// Convert.ToInt32. A null result becomes 0 there, and non-numeric text throws, which the
        /// surrounding catch blocks report.
        /// </summary>
        private string OprCustId
        {
            get
            {
                // Under product code "15" the id comes from the customer chosen in the drop-down.
                // If SelectedCustData.CustId is 42, this returns "42".
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    if (SelectedCustData != null && SelectedCustData.CustId.HasValue)
                    {
                        return SelectedCustData.CustId.ToString();
                    }

                    // No selection, or a selection without a CustId, gives null. The commands
                    // treat this as "no customer chosen" through their IsNullOrWhiteSpace check.
                    return null;
                }

                // For any other product code the fixed client code from configuration is used,
                // whatever is selected in the drop-down.
                return SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            }
        }
        #region//解绑
        /// <summary>
        /// Unbinds the admin from the customer after the user confirms. On success it fetches a new
        /// QR code, so the panel goes back to the "1" state with a fresh image for binding again.
        /// </summary>
        private void OnUnBindingCommand(object paramer)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // The whole body, including the service calls, runs synchronously on the UI
                    // dispatcher, so the dialogs and the calls happen in order on that thread.
                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {


                        // Stops before any dialog or service call when no customer id can be
                        // found, after telling the user to choose a customer.
                        if (string.IsNullOrWhiteSpace(OprCustId))
                        {
                            WinMsgAlert win = new WinMsgAlert("提示", "请选择客户", true)
                            {
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                Owner = Application.Current.MainWindow
                            };

                            win.ShowDialog();
                            return;
                        }


                        WinMsgAlert win1 = new WinMsgAlert("提示", "是否解绑", true)
                        {
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                        };
                        // Switches the alert into confirm mode. ShowDialog blocks until the user
                        // answers, and ResVal then tells whether they accepted; a refusal does
                        // nothing.
                        win1.SetConfirmModelType();
                        win1.Owner = Application.Current.MainWindow;
                        win1.ShowDialog();
                        if (win1.ResVal)
                        {
                            var shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;


                            var result = Factory.BusinessFactory.CreateBusinessBoss().UnBingingManageInfo(new ManageInput()
                            {
                                CustId = Convert.ToInt32(OprCustId)
                            });

                            // Only the code "0000" counts as success; any other code shows a fixed
                            // failure message and leaves the current state as it is.
                            if (result.code == "0000")
                            {

                                // The QR code request uses the same customer id; its bytes are
                                // turned into the BitmapImage bound to AdminCodeImg.
                                var imageResult = Factory.BusinessFactory.CreateBusinessBoss().CreateQrCode(new ManageInput()
                                {
                                    CustId = Convert.ToInt32(OprCustId)
                                });
                                if (imageResult.code == "0000")
                                {
                                    Application.Current.Dispatcher.Invoke((Action)(delegate
                                    {
                                        IsAdmin = ("1");


                                        AdminCodeImg = StreamIOHelper.ByteArrayToBitmapimage(imageResult.data);


                                    }));
                                }
                                else
                                {
                                    // The QR code failed after a successful unbind: the service
                                    // message is shown, and IsAdmin and the image keep their old
                                    // values.
                                    MsgAlertBox.Alert("提示", imageResult.msg);

                                }

                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", "解绑失败!");
                            }



                        }

                    }));

                }
                catch (Exception exp)
                {
                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", exp);
                }
            });
        }
        #endregion

        #region//解绑
        /// <summary>
        /// Same flow as OnUnBindingCommand, except that the unbind goes through
        /// UnBingingManageInfo1; the confirm step, the QR code refresh and the messages are the
        /// same.
        /// </summary>
        private void OnUnBindingCommand1(object paramer)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {


                        if (string.IsNullOrWhiteSpace(OprCustId))
                        {
                            WinMsgAlert win = new WinMsgAlert("提示", "请选择客户", true)
                            {
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                Owner = Application.Current.MainWindow
                            };

                            win.ShowDialog();
                            return;
                        }


                        WinMsgAlert win1 = new WinMsgAlert("提示", "是否解绑", true)
                        {
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                        };
                        win1.SetConfirmModelType();
                        win1.Owner = Application.Current.MainWindow;
                        win1.ShowDialog();
                        if (win1.ResVal)
                        {
                            var shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;


                            var result = Factory.BusinessFactory.CreateBusinessBoss().UnBingingManageInfo1(new ManageInput()
                            {
                                CustId = Convert.ToInt32(OprCustId)
                            });

                            if (result.code == "0000")
                            {

                                var imageResult = Factory.BusinessFactory.CreateBusinessBoss().CreateQrCode(new ManageInput()
                                {
                                    CustId = Convert.ToInt32(OprCustId)
                                });
                                if (imageResult.code == "0000")
                                {
                                    Application.Current.Dispatcher.Invoke((Action)(delegate
                                    {
                                        IsAdmin = ("1");


                                        AdminCodeImg = StreamIOHelper.ByteArrayToBitmapimage(imageResult.data);


                                    }));
                                }
                                else
                                {
                                    MsgAlertBox.Alert("提示", imageResult.msg);

                                }

                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", "解绑失败!");
                            }



                        }

                    }));

                }
                catch (Exception exp)
                {
                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", exp);
                }
            });
        }
        #endregion

        #region//绑定
        /// <summary>
        /// Binds or re-grants the customer's distributor. With no distributor number it opens the
        /// BingOrang picker. Otherwise it sets the existing grant's status to 1 and reloads the
        /// panel.
        /// </summary>
        private void OnBindingOrganCommand(object paramer)
        {

            _waitCircle.BeginExecute(() =>
            {
                try
                {

                    // This check runs outside the dispatcher, so the return inside the lambda only
                    // ends the alert delegate; the return that follows is what stops the command.
                    if (string.IsNullOrWhiteSpace(OprCustId))
                    {
                        Application.Current.Dispatcher.Invoke((Action)(delegate
                        {
                            WinMsgAlert win = new WinMsgAlert("提示", "请选择客户", true)
                            {
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                Owner = Application.Current.MainWindow
                            };
                            win.ShowDialog();
                            return;

                        }));
                        return;
                    }

                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {
                        // Empty numbers, and the exact value "00", are treated as having no
                        // distributor. OnLoad uses the exact value "00" for the same state.
                        if (string.IsNullOrWhiteSpace(OrganNo) || OrganNo == "00")
                        {
                            // The picker gets the wait circle and the numeric customer id; its
                            // ConfirmEvent calls Form_CloseEvent, so a confirmed choice reloads
                            // the panel through OnLoad.
                            BingOrang bingOrang = new BingOrang(_waitCircle, Convert.ToInt32(OprCustId));
                            bingOrang.ConfirmEvent += Form_CloseEvent;
                            bingOrang.Owner = Application.Current.MainWindow;
                            bingOrang.ShowDialog();

                            return;
                        }

                        // Sends the trimmed number and name loaded by OnLoad with Status 1, which
                        // OnLoad shows in green as an active grant.
                        var result = Factory.BusinessFactory.CreateBusinessBoss().UpdateCustOrganStatus(new CustOrganInput()
                        {
                            CustId = Convert.ToInt32(OprCustId),
                            OrganNo = OrganNo?.Trim(),
                            OrganName = OrganName?.Trim(),
                            Status = 1

                        });
                        // A call counts as successful only when the code is "0000" and the
                        // returned flag is true; a "0000" code with a false flag still shows the
                        // failure message with the service text.
                        if (result.code != "0000" || !result.data)
                        {

                            MsgAlertBox.Alert("提示", "授权经销商失败：" + result.msg);
                            return;

                        }

                        // Reloads so that the buttons, colour and status text match the updated
                        // grant.
                        OnLoad();



                    }));
                }
                catch (Exception exp)
                {

                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", exp);
                }

            });
        }
        #endregion

        #region//解绑
        /// <summary>
        /// Removes the distributor grant after the user confirms. It sends the trimmed OrganNo
        /// loaded by the last OnLoad, and a success reloads the panel through Form_CloseEvent.
        /// </summary>
        private void OnUnBindingOrganCommand(object paramer)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {


                        if (string.IsNullOrWhiteSpace(OprCustId))
                        {
                            WinMsgAlert win = new WinMsgAlert("提示", "请选择客户", true)
                            {
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                Owner = Application.Current.MainWindow
                            };

                            win.ShowDialog();
                            return;
                        }


                        WinMsgAlert win1 = new WinMsgAlert("提示", "是否解绑", true)
                        {
                            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                        };
                        win1.SetConfirmModelType();
                        win1.Owner = Application.Current.MainWindow;
                        win1.ShowDialog();
                        if (win1.ResVal)
                        {


                            var result = Factory.BusinessFactory.CreateBusinessBoss().DeleteCustOrganGrant(new CustOrganGrant()
                            {
                                CustId = Convert.ToInt32(OprCustId),
                                OrganId = OrganNo.Trim()
                            });
                            // Like the bind command, this needs both a "0000" code and a true flag
                            // before it reloads; otherwise it shows a fixed failure message.
                            if (result.code == "0000" && result.data)
                            {
                                Form_CloseEvent();

                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", "解绑经销商权限失败!");

                            }
                        }


                    }));



                }
                catch (Exception exp)
                {
                    MsgAlertBox.Alert("提示", string.Format("解绑经销商权限异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "解绑经销商权限异常!", exp);
                }
            });
        }
        #endregion

        /// <summary>
        /// Requests a QR code for the customer and shows it in a ScanCodeForm. When that form
        /// closes, the panel reloads, so a binding made by scanning shows up.
        /// </summary>
        private void OnWeiXinCommand(object paramer)
        {

            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // As in OnBindingOrganCommand, the inner return only leaves the alert
                    // delegate; the outer return ends the command.
                    if (string.IsNullOrWhiteSpace(OprCustId))
                    {
                        Application.Current.Dispatcher.Invoke((Action)(delegate
                        {
                            WinMsgAlert win = new WinMsgAlert("提示", "请选择客户", true)
                            {
                                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner,
                                Owner = Application.Current.MainWindow
                            };
                            win.ShowDialog();
                            return;

                        }));
                        return;
                    }


                    var shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;


                    // This call runs on the BeginExecute side rather than inside the dispatcher;
                    // only the form handling below is put on the UI thread.
                    var codeResult = Factory.BusinessFactory.CreateBusinessBoss().CreateQrCode(new ManageInput()
                    {
                        CustId = Convert.ToInt32(OprCustId)
                    });
                    if (codeResult.code == "0000")
                    {
                        Application.Current.Dispatcher.Invoke((Action)(delegate
                        {


                            // Resets the admin state before the scan dialog opens; the OnLoad run
                            // after CloseEvent sets the real state again.
                            IsAdmin = ("1");
                            ScanCodeForm scanCodeForm = new ScanCodeForm();

                            scanCodeForm.CloseEvent += Form_CloseEvent;
                            scanCodeForm.Owner = Application.Current.MainWindow;

                            scanCodeForm.SetImg(StreamIOHelper.ByteArrayToBitmapimage(codeResult.data));

                            // ShowDialog blocks the dispatcher call until the form closes, and its
                            // CloseEvent handler has already been hooked up above.
                            scanCodeForm.ShowDialog();
                        }));
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", codeResult.msg);
                    }


                }
                catch (Exception exp)
                {

                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", exp);
                }
            });
        }

        /// <summary>
        /// Shared handler for dialog events (ScanCodeForm.CloseEvent, BingOrang.ConfirmEvent) and
        /// for a successful grant removal; all it does is reload the panel.
        /// </summary>
        private void Form_CloseEvent()
        {
            OnLoad();
        }

        /// <summary>
        /// Reloads everything for the current customer id in a fixed order: admin nickname and
        /// mobile, then admin account (only when needed), then the distributor grant, which drives
        /// the buttons, colours and text.
        /// </summary>
        public void OnLoad()
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    GetNickNameAndMobile();

                    // GetNickNameAndMobile sets "2" through a synchronous Dispatcher.Invoke, so
                    // this check already sees that value. When the service answered with an error
                    // code, IsAdmin keeps its earlier value, and that earlier value decides here.
                    if (IsAdmin!="2")
                    {
                        GetUserNoAndPwd();

                    }

                    // When OprCustId is null (product code "15" with no selection),
                    // Convert.ToInt32 gives 0 and the lookup is made for customer 0.
                    var result = Factory.BusinessFactory.CreateBusinessBoss().GetCustOrganGrant(new CustOrganGrant { CustId= Convert.ToInt32(OprCustId) });
                    if (result.code == "0000")
                    {
                        if (result.data != null)
                        {
                            // The button text depends only on the number: "00", empty or blank
                            // gives the bind text, and any other number such as "1203" gives the
                            // plain authorize text.
                            if (result.data.OrganNo == "00"|| string.IsNullOrWhiteSpace(result.data.OrganNo))
                            {
                                BtnShowContent = "绑定授权";
                            }
                            else
                            {
                                BtnShowContent = "授权";
                            }
                            // Status 1 means an active grant: the remove button shows, the bind
                            // button is hidden, and the status is green. Any other status still
                            // shows the same distributor, but in red, with the bind button.
                            if (result.data.OrganStatus == 1)
                            {

                                
                                OrganNo = result.data.OrganNo;
                                OrganName = result.data.OrganName;
                                OrganNameStr = "经销商： [" + result.data.OrganNo + "]" + result.data.OrganName;
                                IsBing = Visibility.Collapsed;
                                IsRemove = Visibility.Visible;
                                IsGrant = "green";
                                Grant = "已授权";

                            }
                            else
                            {
                                IsRemove = Visibility.Collapsed;
                                IsBing = Visibility.Visible;
                                OrganNo =result.data.OrganNo;
                                OrganName = result.data.OrganName;
                                OrganNameStr = "经销商： [" + result.data.OrganNo + "]" + result.data.OrganName;
                                IsGrant = "red";
                                Grant = "未授权";

                            }

                        }
                        else
                        {
                            // No grant record: the distributor fields are cleared and the bind
                            // button shows. OrganNo becomes "", which makes OnBindingOrganCommand
                            // open the picker.
                            IsRemove = Visibility.Collapsed;
                            IsBing = Visibility.Visible;
                            OrganNo = "";
                            OrganNameStr = "经销商： ";
                            IsGrant = "red";
                            BtnShowContent = "绑定授权";

                        }
                    }
                    else
                    {
                        // Only a non-"0000" code from the grant lookup reaches this message; the
                        // admin details loaded above stay as they are.
                        MsgAlertBox.Alert("提示", "获取管理员失败!");
                    }

                }
                catch (Exception exp)
                {

                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", exp);
                }
            });




        }

        /// <summary>
        /// 获取系统参数中经销商管理员的昵称和手机号
        /// </summary>
        private void GetNickNameAndMobile()
        {
            // Fetches the admin for the customer. Data present sets IsAdmin to "2" on the UI
            // thread, and null data sets "1". An error code only shows an alert and leaves IsAdmin
            // unchanged.
            var userResult = Factory.BusinessFactory.CreateBusinessBoss().GetManageInfo(new ManageInput()
            {
                CustId = Convert.ToInt32(OprCustId),
            });
            if (userResult.code == "0000")
            {
                if (userResult.data != null)
                {
                    // The property sets run on the UI dispatcher and have their own try/catch, so
                    // a failure here is reported without stopping the rest of OnLoad.
                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {
                        try
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "获取经销商管理员URL", string.Format("HeadImgUrl:{0}", userResult.data.HeadImgUrl));
                            NickName = (userResult.data.NickName);
                            Mobile = (userResult.data.Mobile); 
                            IsAdmin = ("2");
                        }
                        catch (Exception exp)
                        {
                            MsgAlertBox.Alert("提示", string.Format("获取URL异常,ex:{0}", exp.Message));
                            LogWriter.Current.WriteEx(AllowLogType.Error, "获取经销商管理员异常!", exp);
                        }
                    }));
                }
                else
                {
                    // Unlike the branch above, this assignment is not sent to the dispatcher; it
                    // runs on whatever thread BeginExecute uses.
                    IsAdmin = ("1");
                    
                }

            }
            else
            {
                MsgAlertBox.Alert("提示", "获取管理员失败!");
            }
        }

        /// <summary>
        /// 获取经销商管理员的账号和密码
        /// </summary>
        private void GetUserNoAndPwd()
        {
            // Called only when the admin lookup did not give "2". A non-blank password sets the
            // account fields and IsAdmin "3"; a missing record or blank password sets "1"; an
            // error code changes nothing.
            var userResult1 = Factory.BusinessFactory.CreateBusinessBoss().GetManageInfo1(new ManageInput()
            {
                CustId = Convert.ToInt32(OprCustId),
            });
            if (userResult1.code == "0000")
            {
                // A record whose password is empty or blank is treated the same as no record, so
                // the panel shows the "1" state instead of empty credentials.
                if (userResult1.data != null && !string.IsNullOrWhiteSpace(userResult1.data.Password))
                {
                    Application.Current.Dispatcher.Invoke((Action)(delegate
                    {
                        try
                        {
                            UserNo = (userResult1.data.UserNo);
                            Password = (userResult1.data.Password);
                            IsAdmin = ("3");
                        }
                        catch (Exception exp)
                        {
                            MsgAlertBox.Alert("提示", string.Format("获取URL异常,ex:{0}", exp.Message));
                            LogWriter.Current.WriteEx(AllowLogType.Error, "获取经销商管理员异常!", exp);
                        }
                    }));
                }
                else
                {
                    IsAdmin = ("1");

                }

            }
        }


        /// <summary>
        /// 远程服务器是否打开 下拉列表
        /// </summary>
        private bool _isDropDownOpen;

        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set
            {
                _isDropDownOpen = value;

                // Opening the drop-down always reloads the customer list, without the flag, so the
                // current selection is not replaced automatically.
                if (value)
                {
                    this.LoadCustDataList();
                }

                OnPropertyChanged("IsDropDownOpen");
            }
        }

        private ObservableCollection<custgroupinfo> _custDataList = new ObservableCollection<custgroupinfo>();

        public ObservableCollection<custgroupinfo> CustDataList
        {
            get { return _custDataList; }
            set
            {
                _custDataList = value;

                OnPropertyChanged("CustDataList");
            }
        }

        /// <summary>
        /// 当前选中的客户
        /// </summary>
        private custgroupinfo _selectedCustData;

        /// <summary>
        /// Holds the customer chosen in the drop-down, which OprCustId uses under product code
        /// "15".
        /// </summary>
        public custgroupinfo SelectedCustData
        {
            get { return _selectedCustData; }
            set
            {
                _selectedCustData = value;
                // A non-null selection starts OnLoad before the change is announced; setting it to
                // null only raises the notification, and the panel keeps showing the old
                // customer's data.
                if (_selectedCustData != null)
                {
                    OnLoad();
                }
                OnPropertyChanged("SelectedCustData");
            }
        }


        /// <summary>
        /// 加载客户列表
        /// </summary>
        /// <param name="flag">是否加载大客户为下拉列表第一个项</param>
        public void LoadCustDataList(bool flag = false)
        {


            // The clear happens right away, before BeginExecute, so the old entries are gone while
            // the new list is being fetched.
            CustDataList.Clear();
            _waitCircle.BeginExecute(() =>
            {
                try
                {

                    // The result of InsertUpdateSeriaNo is passed as the connection argument of
                    // GetCustGroupList; the data part list fetched next supplies the server link
                    // strings.
                    var connect = Business.Data.Factory.BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var result = Business.Data.Factory.BusinessFactory.CreateBusinessPart().GetCustGroupList(connect);
                    var listServerLink = Business.Data.Factory.BusinessFactory.CreateBusinessPart().GetDataPartList();
                    if (result.code == "0000")
                    {

                        var custMs = new List<custgroupinfo>();
                        DataPartModel serverLink = null;
                        // Keeps only entries with a CustId whose string form is a key of
                        // SystemSetPartModel. For CustIds 7, null and 9, with only "7" configured,
                        // the list ends up with 7 alone.
                        foreach (var item in result.data)
                        {
                            if (item.CustId != null)
                            {
                                if (!SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(item.CustId.ToString()))
                                {
                                    continue;
                                }
                                // The display name is replaced by the client name from the local
                                // part configuration, whatever name the service returned.
                                item.CustName = SystemSetConfigHelper.Current.SystemSetPartModel[item.CustId.ToString()].ShopInfo.ClientInfoSet.ClientName;


                                // The server link is the first data part whose BOSSCustId matches
                                // the customer id as text; with no match, ServerLink keeps the
                                // service's value.
                                serverLink = listServerLink.Where(n => n.BOSSCustId == item.CustId.ToString()).FirstOrDefault();
                                if (serverLink != null)
                                {
                                    item.ServerLink = serverLink.ServerLinkStr;
                                }

                                custMs.Add(item);
                            }



                        }
                        // A new collection is assigned instead of filling the existing one, and
                        // the setter's notification makes the drop-down bind to the filtered list.
                        CustDataList = new ObservableCollection<custgroupinfo>(custMs);
                        if (flag)
                        {
                            // With the flag set, the first customer is selected, which through the
                            // SelectedCustData setter starts OnLoad; an empty list selects null
                            // and does not load.
                            SelectedCustData = CustDataList.FirstOrDefault();
                        }
                    }
                    else
                    {

                        // A non-"0000" code leaves the list empty after the earlier Clear, and the
                        // service message is only written to the debug log.
                        MsgAlertBox.Alert("提示", "获取远程服务器信息异常");
                        LogWriter.Current.WriteText(AllowLogType.Debug, "获取远程服务器信息异常", result.msg);
                    }
                }
                catch (Exception exp)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载客户列表异常,ex:{0}", exp.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载数据库名列表异常!", exp);
                }

            });
        }
    }
}
