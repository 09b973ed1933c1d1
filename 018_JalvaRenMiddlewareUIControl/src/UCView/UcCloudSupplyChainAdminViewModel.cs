/*
 * WPF view model for a cloud supply chain admin panel. It shows either the bound administrator's
 * nickname and avatar or a binding QR code. Loading is registered with the global event dispatcher
 * under the admin tab-selected id. The unbind and WeiXin commands call the cloud supply backend
 * through BusinessFactory, treat result code "0000" as success and push property changes through
 * Application.Current.Dispatcher.Invoke. Every handler runs its work inside the wait circle's
 * BeginExecute. Failures are shown with MsgAlertBox, and caught exceptions are also logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media.Imaging;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcCloudSupplyChainAdminViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared by OnUnBindingCommand, OnWeiXinCommand and OnLoad; every backend round trip is
        /// wrapped in its BeginExecute.
        /// </summary>
        IWaitCircle _waitCircle;

        /// <summary>
        /// Starts as true, so the admin state is reported until a load finds no bound user or an
        /// unbind succeeds.
        /// </summary>
        bool _isAdmin=true;
        string _nickName;
        BitmapImage _adminCodeImg;
        BitmapImage _adminInfoImg;
        public UcCloudSupplyChainAdminViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            this.UnBindingCommand = new SimpleCommand(this.OnUnBindingCommand);
            this.WeiXinCommand = new SimpleCommand(this.OnWeiXinCommand);


            // OnLoad is attached to the admin tab-selected event id, so no data is fetched in the
            // constructor; it is fetched when that event is dispatched.
            EventTurnMethod selected = new EventTurnMethod(new Action(OnLoad), null, true, null, null);
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() { new EventDispatchItem(SystemTurnIdHelper.CloudSupplyChainTabItemSelected_Admin,new List<EventTurnMethod>(){selected}) });
        }
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsAdmin
        {
            get
            {
                return this._isAdmin;
            }
            set
            {
                this._isAdmin = value;
                base.OnPropertyChanged("IsAdmin");
            }
        }

        public string NickName
        {
            get
            {
                return this._nickName;
            }
            set
            {
                this._nickName = value;
                base.OnPropertyChanged("NickName");
            }
        }

        /// <summary>
        /// Set only by the unbind flow, from the URL returned by CreateQrCode.
        /// </summary>
        public BitmapImage AdminCodeImg
        {
            get
            {
                return this._adminCodeImg;
            }
            set
            {
                this._adminCodeImg = value;
                base.OnPropertyChanged("AdminCodeImg");
            }
        }
        /// <summary>
        /// Set from the user's HeadImgUrl, and only when that URL is non-empty; otherwise the
        /// previous image stays.
        /// </summary>
        public BitmapImage AdminInfoImg
        {
            get
            {
                return this._adminInfoImg;
            }
            set
            {
                this._adminInfoImg = value;
                base.OnPropertyChanged("AdminInfoImg");
            }
        }

        public ICommand UnBindingCommand { get; set; }

        public ICommand WeiXinCommand { get; set; }

        /// <summary>
        /// Unbinds the current administrator and then requests a fresh QR code, so the panel
        /// switches from admin info to the binding code in one step.
        /// </summary>
        private void OnUnBindingCommand(object paramer)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    
                    // Convert.ToInt32 throws FormatException on a non-numeric client code; the
                    // outer catch turns that into an alert and a log entry.
                    string clientCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                    string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;

                    // A code other than "0000" stops the flow with a fixed failure alert, and no
                    // QR code is requested.
                    KmmResult<string> result = BusinessFactory.CreateCloudSupply().UnBingingAuthorBySupply(Convert.ToInt32(clientCode), "", "0", shopCode);
                    if (result.code == "0000")
                    {
                        // The result variable is reused, so if the QR request fails, the alert
                        // shows the QR call's message and not the unbind message.
                        result = BusinessFactory.CreateCloudSupply().CreateQrCode(Convert.ToInt32(clientCode), "QrCode", "", "", "0", "","", shopCode);
                        if (result.code == "0000")
                        {
                            // IsAdmin and AdminCodeImg are changed together inside one dispatcher
                            // call, so the non-admin state and the new code image are set in the
                            // same pass.
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {

                                IsAdmin = false;
                                AdminCodeImg = new BitmapImage(new Uri(result.data));
                            }));
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", result.msg);
                        }
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", string.Format("解绑失败!"));
                    }

                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", ex);
                }
            });   
        }
        /// <summary>
        /// Checks whether an administrator is bound: if so it refreshes the admin info; if not it
        /// opens a modal scan dialog with a new QR code.
        /// </summary>
        private void OnWeiXinCommand(object paramer)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {

                    string clientCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                    string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    KmmResult<List<userinfo>> userResult = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(clientCode), "0");
                    if (userResult.code == "0000")
                    {
                        // A null or empty list means nobody is bound, which leads to the QR branch
                        // below rather than an error.
                        if (userResult.data != null && userResult.data.Count > 0)
                        {
                            // SingleOrDefault throws InvalidOperationException when more than one
                            // user is returned; the outer catch reports it. The count check above
                            // means model is never null here.
                            userinfo model = userResult.data.SingleOrDefault();

                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                NickName = model.NickName;
                                IsAdmin = true;
                                if (!string.IsNullOrEmpty(model.HeadImgUrl))
                                {
                                    AdminInfoImg = new BitmapImage(new Uri(model.HeadImgUrl));
                                }
                            }));
                        }
                        else
                        {
                            KmmResult<string> result = BusinessFactory.CreateCloudSupply().CreateQrCode(Convert.ToInt32(clientCode), "QrCode", "", "", "0","","", shopCode);
                            if (result.code == "0000")
                            {
                                // Called with the QR data, the client code and a 500 by 500 size
                                // before the dialog is created.
                                BarCodeHelper.CreateQuickMark(result.data, clientCode, 500, 500);
                                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    IsAdmin = false;
                                    // CloseEvent is subscribed before ShowDialog because
                                    // ShowDialog blocks until the dialog closes. The handler
                                    // reloads the panel, so a binding completed by scanning shows
                                    // up.
                                    ScanCodeForm form = new ScanCodeForm();
                                    form.CloseEvent += new Action(Form_CloseEvent);
                                    form.Owner = System.Windows.Application.Current.MainWindow;
                                    // A "0000" result does not ensure the data string is set; with
                                    // empty data the dialog opens without an image.
                                    if (!string.IsNullOrEmpty(result.data))
                                    {
                                        form.SetImg(new BitmapImage(new Uri(result.data)));
                                    }
                                    form.ShowDialog();
                                }));
                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", result.msg);
                            }
                            
                        }
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", string.Format("获取管理员失败!"));
                    }

                    

                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", ex);
                }
            });
        }
        /// <summary>
        /// Re-runs OnLoad after the scan dialog closes, so the panel reflects whatever binding
        /// state the backend now reports.
        /// </summary>
        private void Form_CloseEvent()
        {
            OnLoad();
        }

        /// <summary>
        /// Fetches the bound users for the client code and sets NickName, IsAdmin and AdminInfoImg
        /// from the single result. It runs on tab selection and after the scan dialog closes.
        /// </summary>
        private void OnLoad()
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    
                    string clientCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;

                    KmmResult<List<userinfo>> userResult = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(clientCode), "0");
                    if (userResult.code == "0000")
                    {
                        if (userResult.data != null && userResult.data.Count > 0)
                        {
                            userinfo model = userResult.data.SingleOrDefault();
                           
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // This inner try keeps avatar failures, such as a malformed
                                // HeadImgUrl, apart from backend failures. NickName and IsAdmin
                                // are already set by the time the Uri is built, so they remain
                                // set.
                                try
                                {
                                    LogWriter.Current.WriteText(AllowLogType.Debug, "获取经销商管理员URL", string.Format("HeadImgUrl:{0}", model.HeadImgUrl));
                                    NickName = model.NickName;
                                    IsAdmin = true;
                                    if (!string.IsNullOrEmpty(model.HeadImgUrl))
                                    {
                                        AdminInfoImg = new BitmapImage(new Uri(model.HeadImgUrl));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MsgAlertBox.Alert("提示", string.Format("获取URL异常,ex:{0}", ex.Message));
                                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取经销商管理员异常!", ex);
                                }
                            }));
                        }
                        else
                        {
                            // With no bound user, only IsAdmin is cleared. AdminCodeImg is not
                            // refreshed here, so it keeps whatever the unbind flow last set.
                            IsAdmin = false;
                           
                        }
                    }
                    else
                    {
                        // A non-"0000" code shows a fixed alert and leaves all properties as they
                        // were.
                        MsgAlertBox.Alert("提示", string.Format("获取管理员失败!"));
                    }

                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("获取资料异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", ex);
                }
            }); 
        }
      
    }
}
