/*
 * Backs a WPF view that lists buyer records page by page, shows which ones are bound to a user,
 * and lets each row be unbound or bound through a QR code dialog. The view model registers OnLoad
 * with the event dispatcher under the buyer-tab id. Loading, the Enter command, paging, a
 * successful unbind and the QR dialog's close each re-fetch userList from the cloud supply service
 * before reloading a page or flushing the pager. SetValue does the loading: it reads the page size
 * and clears the list on the dispatcher thread, queries inside the wait circle, then builds rows
 * on the dispatcher thread by matching each OperId against userList.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.CloudSupply;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// UcCloudSupplyChainBuyer.xaml 的交互逻辑
    /// </summary>
    public partial class UcCloudSupplyChainBuyer : System.Windows.Controls.UserControl
    {
        public UcCloudSupplyChainBuyer()
        {
            InitializeComponent();
        }
    }
    /// <summary>
    /// Row commands created in SetValue point back at this view model's unbind and QR handlers, so
    /// the rows and this class stay tied together.
    /// </summary>
    public class UcCloudSupplyChainBuyerViewModel : BaseViewModel
    {
        private Common.Component.SupportComponet.Imp.IWaitCircle _waitCircle = null;
        private UC.UcPageControl _ucPageControl = null;
        /// <summary>
        /// Holds the last user list fetched successfully. It stays null until the first fetch
        /// returns code "0000", and a failed fetch keeps the previous list.
        /// </summary>
        public List<userinfo> userList = null;
        public UcCloudSupplyChainBuyerViewModel(Common.Component.SupportComponet.Imp.IWaitCircle waitCircle, UC.UcPageControl ucPageControl)
        {
            this._waitCircle = waitCircle;
            this.EnterCommand = new SimpleCommand(OnSearchCommand);
            this.TurnPageCommand = new SimpleCommand(OnTurnPageCommand);
            this._ucPageControl = ucPageControl;
            // Ties OnLoad to the buyer-tab-selected id, so whenever the dispatcher raises that id
            // the user list and page 1 are reloaded.
            EventTurnMethod eventMenthod = new EventTurnMethod(new Action(OnLoad), null, true, null, null);
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() 
            {
                new EventDispatchItem(Common.Imp.Sys.SystemTurnIdHelper.CloudSupplyChainTabItemSelected_Buyer,new List<EventTurnMethod>(){eventMenthod})
           });
        }

        #region 成员
        private ObservableCollection<CloudSupplyChainBuyerTableModel> _buyerInfoItemList = new ObservableCollection<CloudSupplyChainBuyerTableModel>();
        private int? _pageNum = 0;
        #endregion
        #region 公开事件
        public System.Windows.Input.ICommand EnterCommand { get; set; }
        public System.Windows.Input.ICommand TurnPageCommand { get; set; }
        #endregion
        #region
        #region 业务事件
        /// <summary>
        /// Bound to Enter. It re-fetches the users and then reloads page 1 with the total
        /// recalculated, so a new SearchText always starts from the first page.
        /// </summary>
        private void OnSearchCommand(object paramer)
        {
            string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            var resuleUser = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(ClientId), "1");
            // Only "0000" counts as success. Any other code leaves userList as it was, which may
            // be null or stale.
            if (resuleUser.code == "0000")
            {
                userList = resuleUser.data;
            }
            this.SetValue(1);
        }
        /// <summary>
        /// Loads one page of buyers into BueyerInfoItemList. Set isSetTotalCount to false when only
        /// the page changes, so the pager's total from the last full search is kept.
        /// </summary>
        public void SetValue(int page, bool isSetTotalCount = true)
        {
            int pageSize = 0;
            // The pager control and the bound ObservableCollection belong to the UI thread, so the
            // page size is read and the old rows are cleared there before the background query
            // starts.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                pageSize = _ucPageControl.PageNum.Value;
                this.BueyerInfoItemList.Clear();
            }));
            this._waitCircle.BeginExecute(new Action(() =>
            {
                try
                {
                    int total = 0;
                    // The query fills total by reference; an empty or null SearchText is sent as
                    // "".
                    var operList = BusinessFactory.CreateCloudSupply().SelectOperInfo(string.IsNullOrEmpty(SearchText) ? "" : SearchText, pageSize, page, ref total);
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (isSetTotalCount)
                        {
                            _ucPageControl.TotalCount = total;
                        }
                        foreach (var item in operList)
                        {
                            // Example: if userList holds a user with UserNo "A01" and NickName
                            // "N1", oper "A01" becomes a bound row showing "N1", while oper "A02"
                            // with no match becomes an unbound row with empty BindingPeople. A
                            // null userList makes every row unbound.
                            if (userList != null && userList.Where(a => a.UserNo == item.OperId).Count()>0)
                            {
                                // If several users share the same UserNo, the first one's NickName
                                // is shown.
                                string bindingPeople = userList.Where(a => a.UserNo == item.OperId).FirstOrDefault().NickName;
                                this.BueyerInfoItemList.Add(new CloudSupplyChainBuyerTableModel()
                                {
                                    BindingPeople = bindingPeople,
                                    BuyerCode = item.OperId,
                                    BuyerName = item.OperName,
                                    IsBinding = true,
                                    UnBindingCommand = new SimpleCommand(this.OnUnBindingCommand),
                                    WeiXinBindingCommand = new SimpleCommand(this.OnWeiXinBindingCommand)
                                });
                            }
                            else
                            {
                                this.BueyerInfoItemList.Add(new CloudSupplyChainBuyerTableModel()
                                {
                                    BindingPeople = "",
                                    BuyerCode = item.OperId,
                                    BuyerName = item.OperName,
                                    IsBinding = false,
                                    UnBindingCommand = new SimpleCommand(this.OnUnBindingCommand),
                                    WeiXinBindingCommand = new SimpleCommand(this.OnWeiXinBindingCommand)
                                });
                            }
                        }
                    }));
                }
                catch (Exception eu)
                {
                    // Any failure in the query or in building rows is shown and logged. The list
                    // stays cleared, or partly filled if the failure came while rows were being
                    // added.
                    MsgAlertBox.Alert("提示", string.Format("搜索异常,ex:{0}", eu.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "搜索异常!", eu);
                }
            }));
        }
        //翻页
        private void OnTurnPageCommand(object paramer)
        {
            // A parameter that is not a PageParamModel is ignored and nothing is reloaded.
            PageParamModel pageMode = paramer as PageParamModel;
            if (pageMode != null)
            {
                string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                var resuleUser = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(ClientId), "1");
                if (resuleUser.code == "0000")
                {
                    userList = resuleUser.data;
                }
                // The total is not reset on page turns, so the pager keeps the count from the last
                // full search.
                this.SetValue(pageMode.CurPageNum, isSetTotalCount: false);
            }
        }

        //解绑 
        private void OnUnBindingCommand(object paramer)
        {
            // Runs under the wait circle. The command parameter is expected to be the row model,
            // and a null cast fails at BuyerCode and ends in the catch below.
            this._waitCircle.BeginExecute(new Action(() =>
            {
                try
                {
                    string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                    string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    var model = paramer as CloudSupplyChainBuyerTableModel;
                    var resuleUser = BusinessFactory.CreateCloudSupply().UnBingingAuthorBySupply(Convert.ToInt32(ClientId), model.BuyerCode, "1", shopCode);
                    if (resuleUser.code == "0000")
                    {
                        MsgAlertBox.Alert("提示", "解绑成功!");
                        // After a successful unbind, the user list is re-fetched and the list
                        // returns to page 1 with a fresh total, so the row shows as unbound.
                        this.OnSearchCommand(null);
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", "解绑失败!");
                    }
                }
                catch (Exception eu)
                {
                    MsgAlertBox.Alert("提示", string.Format("解绑异常,ex:{0}", eu.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "解绑异常!", eu);
                }
            }));

        }
        //生成二维码
            private void OnWeiXinBindingCommand(object paramer)
            {
                this._waitCircle.BeginExecute(new Action(() =>
                {
                    try
                    {
                        // The parameter is cast as a row model, as in the unbind handler, and its
                        // BuyerCode and BuyerName go into the QR request.
                        var model = paramer as CloudSupplyChainBuyerTableModel;
                        string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                        string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                        var codeResult = BusinessFactory.CreateCloudSupply().CreateQrCode(Convert.ToInt32(ClientId), "QrCode", model.BuyerCode, model.BuyerName, "1", "", "", shopCode);
                        if (codeResult.code == "0000")
                        {
                            // The dialog has to be built on the UI thread. ShowDialog blocks this
                            // background action until the form closes.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                ScanCodeForm ApplyCodeForm = new ScanCodeForm();
                                // The handler is subscribed before the dialog is shown, so closing
                                // the form refreshes the bindings.
                                ApplyCodeForm.CloseEvent += Form_CloseEvent;
                                ApplyCodeForm.Owner = Application.Current.MainWindow;
                                ApplyCodeForm.SetApplySet(model.BuyerCode, model.BuyerName);
                                // codeResult.data is used as an image URI. A string that is not a
                                // valid absolute URI makes the Uri constructor throw, and
                                // Dispatcher.Invoke passes that exception back to the catch below.
                                ApplyCodeForm.SetImg(new BitmapImage(new Uri(codeResult.data)));
                                ApplyCodeForm.ShowDialog();
                            }));
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", codeResult.msg);
                        }
                    }
                    catch (Exception eu)
                    {
                        MsgAlertBox.Alert("提示", string.Format("生成二维码异常,ex:{0}", eu.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "生成二维码异常!", eu);
                    }
                }));
            }
        /// <summary>
        /// Re-fetches the user list before flushing the pager, so any reload the flush starts can
        /// see a binding made while the QR dialog was open.
        /// </summary>
        void Form_CloseEvent()
        {
            string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            var resuleUser = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(ClientId), "1");
            if (resuleUser.code == "0000")
            {
                userList = resuleUser.data;
            }
            this._ucPageControl.FlushCommand.Execute(null);
        }

        /// <summary>
        /// The dispatcher handler for the buyer tab. Unlike the Enter handler, it catches errors
        /// such as a non-numeric client code that makes Convert.ToInt32 throw.
        /// </summary>
        private void OnLoad()
        {
            try
            {
                string ClientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                var resuleUser = BusinessFactory.CreateCloudSupply().GetUserListByCust(Convert.ToInt32(ClientId), "1");
                if (resuleUser.code == "0000")
                {
                    userList = resuleUser.data;
                }
                this.SetValue(1);
            }
            catch (Exception eu)
            {
                MsgAlertBox.Alert("提示", string.Format("操作异常,ex:{0}", eu.Message));
                LogWriter.Current.WriteEx(AllowLogType.Error, "操作异常!", eu);
            }
        }
        string _searchText;
        int _allPageNum;

        /// <summary>
        /// 获取或设置 采购商列表
        /// </summary>
        public ObservableCollection<CloudSupplyChainBuyerTableModel> BueyerInfoItemList
        {
            get { return _buyerInfoItemList; }
            // Replacing the collection raises a change so the view rebinds. SetValue instead
            // clears and refills the same instance and relies on its collection notifications.
            set
            {
                _buyerInfoItemList = value;
                base.OnPropertyChanged("BueyerInfoItemList");
            }
        }

        /// <summary>
        /// 获取或设置 搜索内容
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set
            {
                _searchText = value;
                base.OnPropertyChanged("SearchText");
            }
        }
        /// <summary>
        /// 获取或设置 每页条数
        /// </summary>
        public int? PageNum
        {
            get { return _pageNum; }
            set
            {
                _pageNum = value;
                base.OnPropertyChanged("PageNum");
            }
        }
        /// <summary>
        /// 获取或设置 总共页数
        /// </summary>
        public int AllPageNum
        {
            get { return _allPageNum; }
            set
            {
                _allPageNum = value;
                base.OnPropertyChanged("AllPageNum");
            }
        }
        #endregion
        #endregion
    }
}
