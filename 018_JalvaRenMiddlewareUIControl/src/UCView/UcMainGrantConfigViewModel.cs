/*===========================================================
// 摘要：主界面--授权设置viewmodel
// 类全称：JalvaRen.Middleware.UI.Control.UserCtrl.UCView.UcMainGrantConfigViewModel
//=========================================================*/
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCBuss;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 文 件 名：UcMainGrantConfigViewModel.cs
    /// 版 本 号： 1.0.0
    /// 功能说明：授权设置ViewModel
    /// </summary>
    public class UcMainGrantConfigViewModel : BaseViewModel
    {
        #region 变量定义
        private IWaitCircle _waitCircle = null;
        private ObservableCollection<custgroupinfo> _custDataList = new ObservableCollection<custgroupinfo>();

        private bool _isAllShopChecked = false;
        private bool _isAssociatedShopChecked;
        private bool _isDropDownOpen = false;
        private custgroupinfo _selectedCustData;


        /// <summary> 是否启用选中帐户</summary> 
        private bool _isEnabledAccountInfo = true;
        private bool _isEnabledAccountGrantInfo = false;
        private bool _isEnabledAccountGrantInfoDataGrid = false;
        private bool _isEnaledSelectOpr = false;

        /// <summary> 帐户列表</summary> 
        private ObservableCollection<AccountInfoItemModel> _accountInfoItemList = new ObservableCollection<AccountInfoItemModel>();
        /// <summary> 帐户基本信息列表</summary> 
        private ObservableCollection<AccountGrantInfoItemModel> _accountGrantInfoItemList = new ObservableCollection<AccountGrantInfoItemModel>();

        private AccountInfoItemModel _selectedAccountInfo;
        private string _oprCustId = null;
        #endregion

        #region 事件
        ///<summary>全选所有门店</summary>
        public event Action<bool> ItemCheckedStatusChanged;

        ///<summary>添加账户信息</summary>
        public event Action<IWaitCircle,string> ShowAccountInfoAdd;

        ///<summary>更新账户信息</summary>
        public event Action<IWaitCircle, int, string,string,string,DateTime?,DateTime?,DateTime?,int> ShowAccountInfoUpdate;

        private List<AccountGrantJoinInfo> agjiList; 
        #endregion

        #region 构造
        /// <summary>
        /// Stores the wait circle that runs every query, save, delete and store-list load in this
        /// class, then wires the commands and subscribes to the add and update finish
        /// notifications.
        /// </summary>
        public UcMainGrantConfigViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            #region 加载命令
            // Each command maps straight to a private handler; the per-row delete, update and
            // grant commands are instead created for each account in AccountInfoToUiModel.
            this.QueryAccountInfoCommand = new SimpleCommand(OnQueryAccountInfo);
            this.AddAccountInfoCommand = new SimpleCommand(OnAddAccountInfo);
            this.SaveGrantCommand = new SimpleCommand(OnSaveGrantCommand);
            this.CancelGrantCommand = new SimpleCommand(OnCancelGrantCommand);
           
            this.GrantItemAllSelectedCommand = new SimpleCommand(OnGrantItemAllSelectedCommand);
            this.GrantItemAllNotSelectedCommand = new SimpleCommand(OnGrantItemAllNotSelectedCommand);
            #endregion

            #region 注册事件
            // One EventTurnMethod is shared by both dispatch items, so finishing either an add or
            // an update calls RequeryList, which re-queries the account list synchronously because
            // it passes null.
            EventTurnMethod eventTurnMethod = new EventTurnMethod(new Action(RequeryList), null);
            EventDispatchItem eventItem1 = new EventDispatchItem(SystemTurnIdHelper.AccountInfoAddFinish, new List<EventTurnMethod>() { eventTurnMethod });
            EventDispatchItem eventItem2 = new EventDispatchItem(SystemTurnIdHelper.AccountInfoUpdateFinish, new List<EventTurnMethod>() { eventTurnMethod });
            // Registration goes through the static GoalSingleEventDispatcher.EventDispatcher, so
            // these callbacks are reached through that global dispatcher rather than through this
            // instance's own events.
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() 
            { eventItem1,eventItem2});
            #endregion
        } 
        #endregion

        #region 数据属性
        /// <summary>
        /// 全选开通所有门店
        /// </summary>
        public bool IsAllShopChecked
        {
            get
            {
                return _isAllShopChecked;
            }
            set
            {
                // The flag is stored and announced before the side effects, and setting it to
                // false does nothing else; the paired IsAssociatedShopChecked flag is never
                // cleared here.
                _isAllShopChecked = value;
                this.OnPropertyChanged("IsAllShopChecked");

                // Choosing all shops locks the shop grid and the select-all/none buttons, and
                // ticks every row so the grid matches the all-shop grant.
                if (value == true)
                {
                    IsEnabledAccountGrantInfoDataGrid = false;
                    IsEnabledSelectOpr = false;

                    // This setter is reached through SetGrantType from code that can run inside
                    // wait-circle work, so the row updates are pushed through the application
                    // dispatcher.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        foreach (AccountGrantInfoItemModel item in this.AccountGrantInfoItemList)
                        {
                            item.IsChecked = true;
                        }
                    }));
                }
            }
        }

        /// <summary>
        /// 部分开通门店
        /// </summary>
        public bool IsAssociatedShopChecked
        {
            get
            {
                return _isAssociatedShopChecked;
            }
            set
            {
                // As with IsAllShopChecked, only a true value has side effects, and the other flag
                // is left as it was.
                _isAssociatedShopChecked = value;
                this.OnPropertyChanged("IsAssociatedShopChecked");
                if (value == true)
                {
                    // Partial grants unlock the grid and buttons, then rebuild the rows from
                    // agjiList, the raw rows from the last grant query. Any unsaved tick changes
                    // are replaced by the stored Status values. A null agjiList yields an empty
                    // grid.
                    IsEnabledAccountGrantInfoDataGrid = true;
                    IsEnabledSelectOpr = true;
                    AccountGrantInfoItemList = new ObservableCollection<AccountGrantInfoItemModel>(AccountGrantJoinInfoToUiModel(agjiList));
                    // Recomputes the all-checked state for the freshly built rows. For example,
                    // with 3 rows of which 2 are ticked, subscribers receive false.
                    TempModel_CheckedChanged();
                }
            }
        }

        /// <summary>
        /// 是否展开门店下拉
        /// </summary>
        public bool IsDropDownOpen
        { 
            get { return _isDropDownOpen; } 
            set 
            {
                _isDropDownOpen = value;
                this.OnPropertyChanged("IsDropDownOpen");
                // Every opening of the drop-down reloads the store list, and LoadCustDataList also
                // empties the account and grant lists first.
                if (value)
                {
                    LoadCustDataList();
                }
            }
        }

        /// <summary>
        /// 门店列表
        /// </summary>
        public ObservableCollection<custgroupinfo> CustDataList
        {
            get { return _custDataList; }
            set
            {
                _custDataList = value;
                this.OnPropertyChanged("CustDataList");
            }
        }

        /// <summary>
        /// 选中项
        /// </summary>
        public custgroupinfo SelectedCustData
        {
            get { return _selectedCustData; }
            set
            {
                _selectedCustData = value;
                // A non-null selection starts an account query. Passing 0 rather than null makes
                // OnQueryAccountInfo run it through the wait circle. The property-changed notice
                // is raised only after that call returns.
                if (_selectedCustData != null)
                {
                    OnQueryAccountInfo(0);
                }

                this.OnPropertyChanged("SelectedCustData");
            }
        }
        
        /// <summary>
        /// 是否启用操作区
        /// </summary>
        public bool IsEnabledAccountInfo
        {
            get
            {
                return _isEnabledAccountInfo;
            }
            set
            {
                _isEnabledAccountInfo = value;
                this.OnPropertyChanged("IsEnabledAccountInfo");
            }
        }

        /// <summary>
        /// 是否启用授权设置
        /// </summary>
        public bool IsEnabledAccountGrantInfo
        {
            get
            {
                return _isEnabledAccountGrantInfo;
            }
            set
            {
                _isEnabledAccountGrantInfo = value;
                this.OnPropertyChanged("IsEnabledAccountGrantInfo");
            }
        }

        /// <summary>
        /// 是否启用授权设置的门店登记
        /// </summary>
        public bool IsEnabledAccountGrantInfoDataGrid
        {
            get
            {
                return _isEnabledAccountGrantInfoDataGrid;
            }
            set
            {
                _isEnabledAccountGrantInfoDataGrid = value;
                this.OnPropertyChanged("IsEnabledAccountGrantInfoDataGrid");
            }
        }

        /// <summary>
        /// 是否启用操作
        /// </summary>
        public bool IsEnabledSelectOpr
        {
            get
            {
                return _isEnaledSelectOpr;
            }
            set
            {
                _isEnaledSelectOpr = value;
                this.OnPropertyChanged("IsEnabledSelectOpr");
            }
        }
        
        /// <summary>
        /// 账户列表
        /// </summary>
        public ObservableCollection<AccountInfoItemModel> AccountInfoItemList
        {
            set
            {
                _accountInfoItemList = value;
                this.OnPropertyChanged("AccountInfoItemList");
            }
            get
            {
                return _accountInfoItemList;
            }
        }

        /// <summary>
        /// 账户权限
        /// </summary>
        public ObservableCollection<AccountGrantInfoItemModel> AccountGrantInfoItemList
        {
            set
            {
                _accountGrantInfoItemList = value;
                this.OnPropertyChanged("AccountGrantInfoItemList");
            }
            get
            {
                return _accountGrantInfoItemList;
            }
        }

        /// <summary>
        /// 选中的账户信息
        /// </summary>
        public AccountInfoItemModel SelectedAccountInfo
        {
            set
            {
                // SetGrantType runs before RequetyItemList, so the associated-shop branch first
                // rebuilds from the previous agjiList, and the query then replaces the rows.
                // Passing true here lets the script-not-ready alert show.
                if (value != null)
                {
                    SetGrantType(value.GrantType);
                    RequetyItemList(value, true);
                    IsEnabledAccountGrantInfo = true;
                }
                else
                {
                    IsEnabledAccountGrantInfo = false;
                }
                // The backing field is assigned only after the grant refresh. Nothing in that
                // refresh reads SelectedAccountInfo, so the late assignment does not change its
                // result.
                _selectedAccountInfo = value;
                this.OnPropertyChanged("SelectedAccountInfo");
            }

            get
            {
                return _selectedAccountInfo;
            }
        }

        /// <summary>
        /// 获取客户编号
        /// </summary>
        private string OprCustId
        {
            get
            {
                // When the product code equals "15", the customer id comes from the selected
                // store's CustId. Otherwise it is the configured client code. The property returns
                // null when no store is selected or CustId has no value, and callers treat null as
                // no customer.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    if (SelectedCustData != null)
                    {
                        return SelectedCustData.CustId.HasValue == true ? SelectedCustData.CustId.ToString() : null; 
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                    return SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;

            }
        }
        #endregion

        #region Command属性
        /// <summary>
        /// 查询账户信息命令
        /// </summary>
        public ICommand QueryAccountInfoCommand { get; set; }

        /// <summary>
        /// 添加账户信息命令
        /// </summary>
        public ICommand AddAccountInfoCommand { get; set; }

        /// <summary>
        /// 取消授权设置命令
        /// </summary>
        public ICommand CancelGrantCommand { get; set; }

        /// <summary>
        /// 保存授权设置命令
        /// </summary>
        public ICommand SaveGrantCommand { get; set; }

        /// <summary>
        /// 全选按钮命令
        /// </summary>
        public ICommand GrantItemAllSelectedCommand { get; set; }

        /// <summary>
        /// 全不选按钮命令
        /// </summary>
        public ICommand GrantItemAllNotSelectedCommand { get; set; }
        #endregion

        #region 操作
        /// <summary>
        /// 查询账户信息列表 
        /// 类名：UcMainGrantConfigViewModel
        /// </summary>
        public void OnQueryAccountInfo(object par)
        {
            // A null parameter runs the query directly on the caller's thread; RequeryList, the
            // save path and the delete path use this. Any other value, such as the 0 from
            // SelectedCustData, queues it on the wait circle.
            if (par == null)
            {
                CallQueryAccountInfo();
                return;
            }

            _waitCircle.BeginExecute(() =>
            {
                CallQueryAccountInfo();
            });
        }

        /// <summary>
        /// 查询账户信息 
        /// 类名：UcMainGrantConfigViewModel
        /// </summary>
        private void CallQueryAccountInfo()
        {
            try
            {
                // The list is emptied first, so stale accounts disappear even when there is no
                // customer id or the query fails.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.AccountInfoItemList.Clear();
                }));
                if (OprCustId == null) 
                {
                    return;
                }

                // OprCustId is recomputed on each read from the current configuration and store
                // selection; it is not cached.
                var result = BusinessFactory.CreateBusinessBoss().GetAccountInfo(OprCustId);
                // Only the result code "0000" takes the success branch; any other code shows the
                // failure alert without further detail.
                if (result.code == "0000")
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        //将基础帐户信息转换为ui模型
                        this.AccountInfoItemList = new ObservableCollection<AccountInfoItemModel>(AccountInfoToUiModel(result.data));

                        //设置选中项
                        if (AccountInfoItemList != null && AccountInfoItemList.Count > 0)
                        {
                            // The first account is auto-selected. Its setter already applies the
                            // grant type and loads grants with the alert enabled. The two
                            // following calls repeat both steps with the alert suppressed.
                            var model = AccountInfoItemList.First();
                            SelectedAccountInfo = model;
                            SetGrantType(model.GrantType);
                            RequetyItemList(model, false);///默认选择第一个时，获取授权门店
                        }
                    }));
                }
                else
                {
                    MsgAlertBox.Alert("提示", "查询帐号不成功!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown, so a failed query leaves the account list empty
                // rather than propagating.
                LogWriter.Current.WriteEx(AllowLogType.Error, "查询帐号信息异常!", ex);
                MsgAlertBox.Alert("提示", string.Format("查询帐号异常:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 添加账户方法命令
        /// </summary>
        /// <param name="par"></param>
        private void OnAddAccountInfo(object par)
        {
            // Adding needs a customer id; with product code "15" that means a store with a CustId
            // must be selected first.
            if (OprCustId == null)
            {
                MsgAlertBox.Alert("提示", "请先选中一个客户再进行添加!");
                return;
            }

            // Subscribers receive the wait circle and the customer id. Refreshing afterwards
            // relies on the AccountInfoAddFinish registration made in the constructor.
            if (ShowAccountInfoAdd != null)
            {
                ShowAccountInfoAdd(_waitCircle,OprCustId);
            }
        }

        /// <summary>
        /// 保存授权信息命令实现
        /// </summary>
        /// <param name="par"></param>
        private void OnSaveGrantCommand(object par)
        {
            // Nothing is sent unless the user confirms; the save itself then runs as wait-circle
            // work.
            if (MsgAlertBox.Confirm("提示", "是否确认保存该次设置!"))
            {
                _waitCircle.BeginExecute(() =>
                {
                    try
                    {
                        // SelectedAccountInfo must be non-null here. Every grid row, ticked or
                        // not, becomes one record for that account.
                        var models = GetSaveAccountGrantInfoList(SelectedAccountInfo.AccountId);
                        // The account-level grant type follows IsAllShopChecked: AllShop when it
                        // is set, otherwise RelevanceShop.
                        string grantType = AccountGrantType.RelevanceShop;
                        if (IsAllShopChecked)
                        {
                            grantType = AccountGrantType.AllShop;
                        }
                        var result = BusinessFactory.CreateBusinessBoss().SaveAccountGrantInfo(SelectedAccountInfo.AccountId,grantType, models);
                        if (result.code == "0000")
                        {
                            // Only UpdateRes.Success refreshes the view. NotExists and any other
                            // value show their own alerts and leave the editing state as it is.
                            if (result.data == UpdateRes.Success)
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    // Re-enables the account area that OnGrantItem disabled when
                                    // editing began.
                                    IsEnabledAccountInfo = true;

                                    /////////刷新操作员列表
                                    OnQueryAccountInfo(null);
                                    // After the synchronous re-query, this holds whatever that
                                    // query left selected. That is the first account when the
                                    // refreshed list is non-empty, not necessarily the account
                                    // just saved.
                                    var temp = SelectedAccountInfo;
                                    if (temp != null)
                                    {
                                        SetGrantType(temp.GrantType);
                                        RequetyItemList(temp, false);
                                    }
                                    else
                                        this.AccountGrantInfoItemList.Clear();

                                    // The success alert is shown only after the account list and
                                    // grant rows have been reloaded.
                                    MsgAlertBox.Alert("提示", "保存成功!");
                                }));
                            }
                            else if (result.data == UpdateRes.NotExists)
                            {
                                MsgAlertBox.Alert("提示", "保存的账单不存在!");
                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", "保存失败!");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from building the records or saving is logged and shown
                        // inside the wait-circle work.
                        LogWriter.Current.WriteEx(AllowLogType.Error, "保存帐号授权信息异常", ex);
                        MsgAlertBox.Alert("提示", string.Format("保存异常:{0}", ex.Message));
                    }
                });
            }
        }

        /// <summary>
        /// 取消授权信息设置命令实现
        /// </summary>
        /// <param name="par"></param>
        private void OnCancelGrantCommand(object par)
        {
            // Cancelling re-enables the account area and discards unsaved edits by reloading from
            // the server.
            IsEnabledAccountInfo = true;

            var temp = SelectedAccountInfo;
            // Reassigning the same object reruns the setter, which reapplies the grant type and
            // reloads grants. The calls below repeat that with the alert off. This path needs a
            // non-null selection.
            SelectedAccountInfo = temp;
            SetGrantType(temp.GrantType);
            RequetyItemList(temp, false);
        }

        /// <summary>
        /// 选中项目全部不选中命令
        /// </summary>
        /// <param name="par"></param>
        private void OnGrantItemAllNotSelectedCommand(object par)
        {
            // Only the IsChecked values of the current rows change; nothing is persisted until
            // SaveGrantCommand runs.
            foreach (var item in this.AccountGrantInfoItemList)
            {
                item.IsChecked = false;
            }
        }

        /// <summary>
        /// 开通项目全部选中命令
        /// </summary>
        /// <param name="par"></param>
        private void OnGrantItemAllSelectedCommand(object par)
        {
            // This is the same as SetAllCheckStatus(true) and is bound to the select-all button.
            foreach (var item in this.AccountGrantInfoItemList)
            {
                item.IsChecked = true;
            }
        }

        /// <summary>
        /// 操作电话号码--暂时不用
        /// </summary>
        /// <param name="par"></param>
        private void OnChangedMobile(object par)
        {

        }

        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="par"></param>
        private void OnDeleteItem(object par)
        {
            // par is the row's AccountInfoItemModel, bound through the DeleteItemCommand created
            // in AccountInfoToUiModel; any other type is ignored after confirmation.
            if (MsgAlertBox.Confirm("提示", "是否删除该条记录!"))
            {
                _waitCircle.BeginExecute(() =>
                {
                    var model = par as AccountInfoItemModel;
                    if (model != null)
                    {
                        try
                        {
                            var result = BusinessFactory.CreateBusinessBoss().DeleteAccountInfo(model.AccountId);
                            if (result.code == "0000")
                            {
                                if (result.data == DeleteRes.Success)
                                {
                                    // The refresh runs synchronously inside the wait-circle work.
                                    // CallQueryAccountInfo marshals its own collection changes
                                    // through the dispatcher.
                                    OnQueryAccountInfo(null);
                                    // After the refresh, the selection is the first remaining
                                    // account, if any. Its grants are reloaded on the UI thread.
                                    // With no selection, the grant grid is just emptied.
                                    if (SelectedAccountInfo != null)
                                    {
                                        var tempModel = SelectedAccountInfo;
                                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            SetGrantType(tempModel.GrantType);
                                            RequetyItemList(tempModel, false);
                                        }));
                                    }
                                    else
                                    {
                                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            AccountGrantInfoItemList.Clear();
                                        }));
                                    }

                                    MsgAlertBox.Alert("提示", "删除成功!");
                                }
                                else if (result.data == DeleteRes.NotExists)
                                {
                                    // A success code with DeleteRes.NotExists means the account
                                    // was already gone; "删除失败" is shown only for a non-"0000"
                                    // code.
                                    MsgAlertBox.Alert("提示", "删除的记录不存在!");
                                }
                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", "删除失败!");
                            }
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Current.WriteEx(AllowLogType.Error, "删除帐号信息异常", ex);
                            MsgAlertBox.Alert("提示", string.Format("删除帐号信息异常:{0}", ex.Message));
                        }
                    }
                });
            }
        }

        /// <summary>
        /// 更新项的命令
        /// </summary>
        /// <param name="par"></param>
        private void OnUpdateItem(object par)
        {
            // Subscribers get the row's fields unpacked. The list is refreshed later through the
            // AccountInfoUpdateFinish registration.
            var model = par as AccountInfoItemModel;
            if (model != null)
            {
                if (ShowAccountInfoUpdate != null)
                {
                    ShowAccountInfoUpdate(_waitCircle, model.AccountId, model.Mobile, model.Name, model.Position, model.FirstUseTime, model.LastUseTime, model.ValidTerm, model.IsAdmin);
                }
            }
        }
        #endregion

        #region Command实现
        /// <summary>
        /// 授权命令实现
        /// </summary>
        /// <param name="par"></param>
        private void OnGrantItem(object par)
        {
            var model = par as AccountInfoItemModel;
            if (model != null)
            {
                // Disabling the account area keeps the user on this account until save or cancel
                // re-enables it.
                IsEnabledAccountInfo = false; 
                // Grants are loaded before SetGrantType here, the reverse of the
                // SelectedAccountInfo setter. An associated-shop account therefore rebuilds its
                // rows from the agjiList just fetched.
                RequetyItemList(model, false);
                SetGrantType(model.GrantType);
            }
        }

        /// <summary>
        /// 权限类型设置
        /// </summary>
        /// <param name="grantType"></param>
        private void SetGrantType(string grantType)
        {
            // Only one of the two flags is ever set, and always to true. Each call therefore
            // reruns that setter's true branch even if the flag was already true.
            if (grantType == AccountGrantType.AllShop)
            {
                IsAllShopChecked = true;
            }
            else
                IsAssociatedShopChecked = true;
        }

        /// <summary>
        /// 调用注册回调刷新列表
        /// </summary>
        private void RequeryList()
        {
            // This is the callback for the add-finish and update-finish notifications. The null
            // argument makes the re-query synchronous on whatever thread the dispatcher calls it
            // from.
            OnQueryAccountInfo(null);
        } 
        #endregion
        
        #region 命令实现
        /// <summary>
        /// 查询帐户权限列表
        /// </summary>
        /// <param name="model"></param>
        /// <param name="isShowScriptMsg"></param>
        private void RequetyItemList(AccountInfoItemModel model, bool isShowScriptMsg = false)
        {
            ///验证数据完整

            try
            {
                // The script-readiness check applies only when a BaseAppConfigHelper config item
                // matches the current product code; otherwise grants load without it.
                if (BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault() != null)
                {
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                    {
                            // For product code "15", readiness is tracked per customer. A missing
                            // key for OprCustId, or a false value, stops the load.
                            if (!SystemSetConfigHelper.Current.IsInitScriptPartFinish.ContainsKey(OprCustId) || !SystemSetConfigHelper.Current.IsInitScriptPartFinish[OprCustId])
                            {
                                if (isShowScriptMsg)
                                {
                                    MsgAlertBox.Alert("提示", string.Format("初始化脚本未完成，请稍后再试!"));
                                }
                                // Returning here leaves the existing grant rows in place, since
                                // the clear below has not run yet.
                                return;
                            }
                    }
                    else
                    {
                        // Other product codes use the single global IsInitScriptFinish flag
                        // instead of the per-customer map.
                        if (!SystemSetConfigHelper.Current.IsInitScriptFinish)
                        {
                            if (isShowScriptMsg)
                            {
                                MsgAlertBox.Alert("提示", string.Format("初始化脚本未完成，请稍后再试!"));
                            }
                            return;
                        }
                    }
                }
                // The grid is cleared before the server call, so a failed query leaves it empty.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    this.AccountGrantInfoItemList.Clear();
                }));
                ///调用方法获取权限列表

                var result = BusinessFactory.CreateBusinessBoss().GetAccountGrantInfoById(Convert.ToInt32(OprCustId), model.AccountId,SelectedCustData == null ? null : SelectedCustData.ServerLink);
                if (result.code == "0000")
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The raw rows are cached so IsAssociatedShopChecked can rebuild the grid
                        // without another server call.
                        agjiList = result.data;
                        this.AccountGrantInfoItemList = new ObservableCollection<AccountGrantInfoItemModel>(AccountGrantJoinInfoToUiModel(result.data));
                        TempModel_CheckedChanged();

                        // For an AllShop account, every row is shown ticked regardless of each
                        // row's stored Status.
                        if (model.GrantType == AccountGrantType.AllShop)
                        {
                            foreach (var item in this.AccountGrantInfoItemList)
                            {
                                item.IsChecked = true;
                            }
                        }
                    }));
                }
                else
                {
                    MsgAlertBox.Alert("提示", "查询权限不成功");
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "查询帐号权限异常!", ex);
                MsgAlertBox.Alert("提示", string.Format("查询帐号权限异常:{0}", ex.Message));
            }
        }

        /// <summary>
        /// 加载数据源列表
        /// </summary>
        private void LoadCustDataList()
        {
            // The three lists are cleared on the caller's thread before the wait-circle work
            // starts, so the drop-down and both grids are empty while loading.
            AccountGrantInfoItemList.Clear();
            AccountInfoItemList.Clear();
            CustDataList.Clear();
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // A serial number is obtained for the current product code, then passed to
                    // GetCustGroupList.
                    string holdSernoNumber = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(SystemSetConfigHelper.Current.SystemSetModel.Product.Code, null, null);
                    var result = BusinessFactory.CreateBusinessPart().GetCustGroupList(holdSernoNumber);
                    // The data-part list is fetched even when the group query later fails; it is
                    // used only to fill ServerLink.
                    var tempDataPartList = BusinessFactory.CreateBusinessPart().GetDataPartList();
                    if (result.code == "0000")
                    {
                        List<custgroupinfo> resultList = new List<custgroupinfo>();
                        DataPartModel dataPart = null;
                        foreach (var item in result.data)
                        {
                            // A group is kept only if it has a CustId and a matching entry in
                            // SystemSetPartModel. The key is the id's string form, so CustId 12
                            // looks up "12".
                            if (item.CustId.HasValue)
                            {
                                if (SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(item.CustId.ToString()))
                                {
                                    // The group's name is overwritten with the client name from
                                    // the matching part configuration.
                                    item.CustName = SystemSetConfigHelper.Current.SystemSetPartModel[item.CustId.ToString()].ShopInfo.ClientInfoSet.ClientName;
                                    // The matching data part is found by comparing BOSSCustId to
                                    // the id's string form. Without a match, ServerLink keeps
                                    // whatever the group already had.
                                    dataPart = tempDataPartList.Where(n => n.BOSSCustId == item.CustId.ToString()).FirstOrDefault();
                                    if (dataPart != null)
                                    {
                                        item.ServerLink = dataPart.ServerLinkStr;
                                    }

                                    resultList.Add(item);
                                }
                            }
                        }
                        // The filtered list replaces the collection through the property setter,
                        // which raises CustDataList's change notice.
                        CustDataList = new ObservableCollection<custgroupinfo>(resultList);
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", "获取远程服务器信息异常");
                        // The server's msg is written only to the debug log; the user sees the
                        // fixed text.
                        LogWriter.Current.WriteText(AllowLogType.Debug, "获取远程服务器信息异常", result.msg);
                    }
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载客户列表异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载数据库名列表异常!", ex);
                }
            });
        }

        /// <summary>
        ///  账户授权连接信息转换为ui模型
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private List<AccountGrantInfoItemModel> AccountGrantJoinInfoToUiModel(List<AccountGrantJoinInfo> models)
        {
            // A null input gives an empty list, which is how IsAssociatedShopChecked copes with
            // agjiList before any query.
            List<AccountGrantInfoItemModel> list = new List<AccountGrantInfoItemModel>();

            AccountGrantInfoItemModel tempModel = null;
            if (models != null)
            {
                foreach (var item in models)
                {
                    // Each row starts ticked or not according to CheckedType.GetChecked applied to
                    // the stored Status.
                    tempModel = new AccountGrantInfoItemModel()
                    {
                        Id = item.Id,
                        BranchId = item.BranchId,
                        BranchName = item.BranchName,
                        IsChecked = CheckedType.GetChecked(item.Status)
                    };
                    // Every row reports its own tick changes here, so the all-checked state is
                    // recomputed on each change.
                    tempModel.CheckedChanged += new Action(TempModel_CheckedChanged);
                    list.Add(tempModel);
                }
            }

            return list;
        }

        /// <summary>
        /// Reports whether every grant row is ticked by comparing the ticked count with the total.
        /// An empty grid gives 0 == 0, so it reports true.
        /// </summary>
        private void TempModel_CheckedChanged()
        {
            ///通知是否全部门店选中
            if (ItemCheckedStatusChanged != null)
            {
                ItemCheckedStatusChanged(AccountGrantInfoItemList.Where(n => n.IsChecked).Count() == AccountGrantInfoItemList.Count());
            }
        }

        /// <summary>
        ///  账户基础信息转换为ui模型
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        private List<AccountInfoItemModel> AccountInfoToUiModel(List<accountinfo> models)
        {
            // Each row gets fresh delete, update and grant commands bound to this view model's
            // handlers, so the row model is what reaches them as par.
            List<AccountInfoItemModel> list = new List<AccountInfoItemModel>();

            if (models != null)
            {
                foreach (var item in models)
                {
                    list.Add(
                        new AccountInfoItemModel()
                        {
                            AccountId = item.AccountId,
                            Mobile = item.Mobile,
                            GrantType = item.GrantType,
                            FirstUseTime = item.FirstUseTime,
                            LastUseTime = item.LastUseTime,
                            Name = item.Name,
                            Position = item.Position,
                            ValidTerm = item.ValidTerm,
                            IsAdmin = item.IsAdmin,
                            DeleteItemCommand = new SimpleCommand(OnDeleteItem),
                            UpdateItemCommand = new SimpleCommand(OnUpdateItem),
                            GrantItemCommand = new SimpleCommand(OnGrantItem)
                        }
                    );
                }
            }
            // A null input returns an empty list, and the account grid is then shown empty.
            return list;
        }

        /// <summary>
        /// 保存操作数据项
        /// </summary>
        /// <returns></returns>
        private List<accountgrantinfo> GetSaveAccountGrantInfoList(int accountId)
        {
            //明细链接
            List<accountgrantinfo> agiList = new List<accountgrantinfo>();
            // One record is built per grid row, ticked or not, all tied to the account id passed
            // in.
            accountgrantinfo tempaccount = null;
            foreach (var item in AccountGrantInfoItemList)
            {
                // Row Status uses the same constants as the account grant type: AllShop for a
                // ticked row and RelevanceShop for an unticked one.
                tempaccount = new accountgrantinfo { AccountId = accountId, BranchId = item.BranchId, Status = item.IsChecked == true ? AccountGrantType.AllShop : AccountGrantType.RelevanceShop };
                agiList.Add(tempaccount);
            }

            return agiList;
        }

        #endregion

        /// <summary>
        /// 设置全选全不选状态
        /// </summary>
        /// <param name="status"></param>
        public void SetAllCheckStatus(bool status)
        {
            // This is the public form of the two select-all and select-none commands, taking the
            // target state as a parameter.
            foreach (var item in AccountGrantInfoItemList)
            {
                item.IsChecked = status;
            }
        }
    }
}
