/*
 * Runs a multi-page system setup screen in which a menu list switches between pages for product
 * choice, database settings and shop information. Page changes are checked in
 * OnSelectedItemChanging, applied in OnSelectedItemChanged, and each page's view model is kept in
 * a field the first time it is shown, so later validation and saving can read it. The Finish
 * command copies these view models into SystemSetConfigHelper.Current and saves, either through
 * SystemSetHelper or through a path for product code "15" that registers a customer and branch
 * remotely before flushing. The constructor subscribes to the shared event dispatcher, so a
 * ShopInfoPartUpdateFinish event carrying an AddNewShopInfoForm enters that save path through
 * UpdateShopInfoConfig.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UC;
using JalvaRen.Middleware.UI.Control.ErpStartUp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using JalvaRen.Middleware.Business.Data.Factory;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class SystemSetViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs the page change and the save work through BeginExecute. The constructor allows
        /// null, but the SelectedItemModel setter, NormalFinishShopInfo and the form-less branch of
        /// PartFinishShopInfo call it without a check, so callers using those paths must supply
        /// one.
        /// </summary>
        private IWaitCircle _waitCircle;
        /// <summary>
        /// Stays null until a page whose view model is a ChooseProductViewModel is shown. After
        /// that it keeps the first instance seen, and CheckViewModel refuses to save while it is
        /// null.
        /// </summary>
        public ChooseProductViewModel ChooseProductViewModel { get; private set; }
        /// <summary>
        /// Taken from the first database page shown. When that page was never opened,
        /// CheckViewModel (in AddConfigWithCust status) or OnFinishCommand (for product "15")
        /// builds one from the stored configuration.
        /// </summary>
        private DataBaseSetViewModel DataBaseSetViewModel { get; set; }
        /// <summary>
        /// Taken from the shop page when it is first shown. UpdateShopInfoConfig replaces it with
        /// the view model of the form that raised the event.
        /// </summary>
        private ShopInfoConfigViewModel ShopInfoConfigViewModel { get; set; }
        /// <summary>
        /// Collects each page view that has been shown. The Contains check keeps each view in the
        /// list only once, however often it is revisited.
        /// </summary>
        private List<IBaseView> _itemViewModel = new List<IBaseView>();

        /// <summary>
        /// Raised only by CancelCommand. The subscriber decides what closing means.
        /// </summary>
        public event Action CloseEvent = null;

        public SystemSetViewModel(IWaitCircle waitCircle = null)
        {
            _waitCircle = waitCircle;
            // Wraps UpdateShopInfoConfig so the dispatcher can call it with the AddNewShopInfoForm
            // that finished its shop update.
            EventTurnMethod updateShopInfoEvent = new EventTurnMethod(new Action<AddNewShopInfoForm>(UpdateShopInfoConfig), null, true, null, null);
            var dispatchItem = new EventDispatchItem(SystemTurnIdHelper.ShopInfoPartUpdateFinish, new List<EventTurnMethod>() {
                updateShopInfoEvent});
            // Registration goes to the process-wide dispatcher, so every instance of this view
            // model built this way adds its own handler for ShopInfoPartUpdateFinish.
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>() {
                dispatchItem
            });

            // Runs after registration: it binds the four commands and may lock the first
            // navigation entries.
            Init();
        }

        private ObservableCollection<MenuListBoxItemModel> _itemList = new ObservableCollection<MenuListBoxItemModel>();
        /// <summary>
        /// Menu entries for the pages. Assigning the property replaces the whole collection and
        /// notifies the binding.
        /// </summary>
        public ObservableCollection<MenuListBoxItemModel> ItemList
        {
            get { return _itemList; }
            set
            {
                _itemList = value;
                base.OnPropertyChanged("ItemList");
            }
        }

        private MenuListBoxItemModel _selectedItemModel;

        /// <summary>
        /// The getter returns only the committed selection. The setter stores nothing itself: it
        /// hands the old and new values to SelectedItemModelSet inside the wait circle, so the
        /// field and the PropertyChanged notification change only after the move has been
        /// validated.
        /// </summary>
        public MenuListBoxItemModel SelectedItemModel
        {
            get
            {
                return _selectedItemModel;
            }
            set
            {
                // The current selection is captured before the deferred work starts, so validation
                // compares against the page that was active when the user clicked.
                var oldSelectedItemModel = _selectedItemModel;
                _waitCircle.BeginExecute(() =>
                {
                    SelectedItemModelSet(oldSelectedItemModel, value);
                });
            }
        }

        /// <summary>
        /// If OnSelectedItemChanging accepts the move, the new item is committed, its page is
        /// loaded and the binding is notified, in that order. Otherwise the selection is set back
        /// and an alert explains which step blocked the move.
        /// </summary>
        private void SelectedItemModelSet(MenuListBoxItemModel oldVal, MenuListBoxItemModel value)
        {
            if (OnSelectedItemChanging(oldVal, value))
            {
                _selectedItemModel = value;
                OnSelectedItemChanged(_selectedItemModel);
                base.OnPropertyChanged("SelectedItemModel");
            }
            else
            {
                // Setting the property again goes through the setter once more and schedules
                // another pass through the wait circle, with oldVal as the target.
                SelectedItemModel = oldVal;
                // This branch is reached only when both values are non-null, because
                // OnSelectedItemChanging returns true whenever either one is null. That makes
                // value.Content safe to read here.
                if (value.Content is IBaseView iBaseView)
                {
                    // A move into the database page is refused only when no product is chosen.
                    // SelectedIndex 0 moves the list back to the first entry before the alert asks
                    // for a product.
                    if (iBaseView.ViewModel is DataBaseSetViewModel)
                    {
                        // The alert is started from a delegate run with BeginInvoke and then
                        // marshalled to the UI thread. The current work can therefore end without
                        // waiting for the modal alert to close.
                        new Action(() =>
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                SelectedIndex = 0;
                                MsgAlertBox.Alert("提示", "请选择一个产品");
                            }), null);
                        }).BeginInvoke(null, null);
                    }
                    else if (iBaseView.ViewModel is ShopInfoConfigViewModel shopInfoViewModel)
                    {
                        // A move into the shop page is refused either because its SetConfig
                        // reported an error or because the database check failed. SelectedIndex 1
                        // moves the list back to the second entry.
                        new Action(() =>
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                SelectedIndex = 1;
                                // IsSetConfigError is reset to false before the connection check
                                // in OnSelectedItemChanging. When it is set here, the refusal came
                                // from SetConfig and not from the database.
                                if (shopInfoViewModel.IsSetConfigError)
                                {
                                    MsgAlertBox.Alert("提示", shopInfoViewModel.GetSetConfigErrorMsg());
                                    return;
                                }
                                // When no SetConfig error is flagged, the refusal came from
                                // CheckDbConnect, which OnSelectedItemChanging runs only when the
                                // old page's view model is a DataBaseSetViewModel. That is why
                                // these casts hold on this path.
                                MsgAlertBox.Alert("提示", (((oldVal.Content as IBaseView).ViewModel as DataBaseSetViewModel).GetCheckDbConnectMsg()));

                            }));
                        }).BeginInvoke(null, null);


                    }
                }
            }
        }

        /// <summary>
        /// Set directly by the refusal paths to move the list back. Nothing else in this class
        /// writes it.
        /// </summary>
        private int _selectedIndex;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                base.OnPropertyChanged("SelectedIndex");
            }
        }

        private bool _leftNavigateIsEnabled = true;
        /// <summary>
        /// Init clears this flag and FirstNavigateIsEnabled when setup has already finished. The
        /// second and third flags are not changed in this class.
        /// </summary>
        public bool LeftNavigateIsEnabled
        {
            get { return _leftNavigateIsEnabled; }
            set
            {
                _leftNavigateIsEnabled = value;
                base.OnPropertyChanged("LeftNavigateIsEnabled");
            }
        }

        private bool _firstleftNavigateIsEnabled = true;
        public bool FirstNavigateIsEnabled
        {
            get { return _firstleftNavigateIsEnabled; }
            set
            {
                _firstleftNavigateIsEnabled = value;
                base.OnPropertyChanged("FirstNavigateIsEnabled");
            }
        }

        private bool _secondNavigateIsEnabled = true;
        public bool SecondNavigateIsEnabled
        {
            get { return _secondNavigateIsEnabled; }
            set
            {
                _secondNavigateIsEnabled = value;
                base.OnPropertyChanged("SecondNavigateIsEnabled");
            }
        }

        private bool _threeNavigateIsEnabled = true;
        public bool ThreeNavigateIsEnabled
        {
            get { return _threeNavigateIsEnabled; }
            set
            {
                _threeNavigateIsEnabled = value;
                base.OnPropertyChanged("ThreeNavigateIsEnabled");
            }
        }

        private string _productCode;
        private string _productCodeExt;

        /// <summary>
        /// Filled when the database page is first captured, from the product chosen at that time.
        /// </summary>
        public string ProductCode
        {
            get { return _productCode; }
            set
            {
                _productCode = value;
                base.OnPropertyChanged("ProductCode");
            }
        }

        public string ProductCodeExt
        {
            get { return _productCodeExt; }
            set
            {
                _productCodeExt = value;
                base.OnPropertyChanged("ProductCodeExt");
            }
        }



        private FrameworkElement _itemContent;

        /// <summary>
        /// The page currently displayed. OnSelectedItemChanged sets it on the UI thread from the
        /// selected menu item's Content.
        /// </summary>
        public FrameworkElement ItemContent
        {
            get { return _itemContent; }
            set
            {
                _itemContent = value;
                base.OnPropertyChanged("ItemContent");
            }
        }

        /// <summary>
        /// Init creates all four commands. Finish and Cancel carry the behaviour.
        /// </summary>
        public ICommand PreviousCommand { get; set; }
        public ICommand NextCommand { get; set; }
        public ICommand FinishCommand { get; set; }
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// 当选中的item 发生改变的时候
        /// </summary>
        /// <param name="oldSelectedItemModel"></param>
        /// <param name="newSelectedItemModel"></param>
        private bool OnSelectedItemChanging(MenuListBoxItemModel oldSelectedItemModel, MenuListBoxItemModel newSelectedItemModel)
        {
            // Starts as true. A change is checked only when both items are non-null and setup is
            // in a finished status, so in every other case, including the first selection, any
            // move is accepted.
            var isValidChange = true;
            if (newSelectedItemModel != null && oldSelectedItemModel != null)
            {
                // Only FinishConfigOk and FinishConfigFailedWithNew are guarded. Other statuses,
                // such as AddConfigWithCust, let the user move freely.
                if ((SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigOk ||
                    SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigFailedWithNew))
                {
                    IBaseView iNewBaseView = null;
                    IBaseView iOldBaseView = null;
                    // Content is read through Dispatcher.Invoke, so the access runs on the UI
                    // thread whatever thread the caller is on.
                    Application.Current.Dispatcher.Invoke((Action)(() => {
                        iNewBaseView = newSelectedItemModel.Content as IBaseView;
                        iOldBaseView = oldSelectedItemModel.Content as IBaseView;
                    }));
                    if (iNewBaseView != null && iOldBaseView != null)
                    {
                        // The shop adapter page is told the chosen product code before any other
                        // check runs.
                        if (iNewBaseView is UcShopInfoAdapter)
                        {
                            (iNewBaseView as UcShopInfoAdapter).SetChild(this.ChooseProductViewModel.SelectedItem.Code);
                        }
                        // Entering the database page requires a chosen product. Its codes are
                        // copied in so SetConfig can work for that product.
                        if (iNewBaseView.ViewModel is DataBaseSetViewModel dataBaseSetViewModel)
                        {
                            if (this.ChooseProductViewModel.SelectedItem == null)
                            {
                                isValidChange = false;
                            }
                            else
                            {

                                dataBaseSetViewModel.ProductCode = this.ChooseProductViewModel.SelectedItem.Code;
                                dataBaseSetViewModel.ProductCodeExt = this.ChooseProductViewModel.SelectedItem.CodeExt;
                            }
                        }
                        else if (iNewBaseView.ViewModel is ShopInfoConfigViewModel shopInfoConfigViewModel)
                        {
                            // Entering the shop page is checked only when coming from the database
                            // page. Example: if CheckDbConnect returns false, the move is refused
                            // and SetConfig is skipped; if the check passes but SetConfig sets
                            // IsSetConfigError, the move is still refused. Coming from any other
                            // page leaves the result true.
                            if (iOldBaseView.ViewModel is DataBaseSetViewModel dataBaseViewModel)
                            {
                                // The error flag is reset first, so a stale error from an earlier
                                // attempt cannot decide this move or the alert shown in
                                // SelectedItemModelSet.
                                shopInfoConfigViewModel.IsSetConfigError = false;
                                isValidChange = dataBaseViewModel.CheckDbConnect();
                                if (isValidChange)
                                {

                                    if (this.ChooseProductViewModel.SelectedItem != null)
                                    {
                                        shopInfoConfigViewModel.ProductCode = this.ChooseProductViewModel.SelectedItem.Code;
                                        shopInfoConfigViewModel.ProductCodeExt = this.ChooseProductViewModel.SelectedItem.CodeExt;
                                    }
                                    iNewBaseView.ViewModel.SetConfig();
                                    isValidChange = !(iNewBaseView.ViewModel as ShopInfoConfigViewModel).IsSetConfigError;
                                }
                            }
                        }
                        else if (iNewBaseView.ViewModel is WxCsptShopInfoConfigViewModel wxCsptShopInfoConfigViewModel)
                        {
                            if (iOldBaseView.ViewModel is DataBaseSetViewModel dataBaseViewModel)
                            {
                                isValidChange = dataBaseViewModel.CheckDbConnect();
                                if (isValidChange)
                                {
                                    if (this.ChooseProductViewModel.SelectedItem != null)
                                    {
                                        wxCsptShopInfoConfigViewModel.ProductCode = this.ChooseProductViewModel.SelectedItem.Code;
                                        wxCsptShopInfoConfigViewModel.ProductCodeExt = this.ChooseProductViewModel.SelectedItem.CodeExt;
                                    }
                                    iNewBaseView.ViewModel.SetConfig();
                                }
                            }
                        }

                    }
                }
            }
            return isValidChange;
        }


        /// <summary>
        /// 当选中的item 发生改变后触发
        /// </summary>
        /// <param name="selectedItemModel"></param>
        private void OnSelectedItemChanged(MenuListBoxItemModel selectedItemModel)
        {
            // Shows the new page, records its view model, then runs SetConfig for it. The shop
            // page gets special handling so SetConfig does not run twice.
            IBaseView iBaseView = null;
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                ItemContent = selectedItemModel.Content;
                iBaseView = ItemContent as IBaseView;
            }));
            if (iBaseView != null)
            {
                var needSetCfg = true;
                // Only the first instance of each view model type is kept. Later pages of the same
                // type are not captured again, but they still get SetConfig below.
                if (this.ChooseProductViewModel == null && iBaseView.ViewModel is ChooseProductViewModel)
                {
                    this.ChooseProductViewModel = iBaseView.ViewModel as ChooseProductViewModel;
                }
                else if (this.DataBaseSetViewModel == null && iBaseView.ViewModel is DataBaseSetViewModel)
                {
                    this.DataBaseSetViewModel = iBaseView.ViewModel as DataBaseSetViewModel;
                    // When the database page is opened before a product is chosen, the product
                    // codes are left null here.
                    ProductCode = this.ChooseProductViewModel?.SelectedItem?.Code;
                    ProductCodeExt = this.ChooseProductViewModel?.SelectedItem?.CodeExt;

                }
                else if (iBaseView.ViewModel is ShopInfoConfigViewModel)
                {
                    if (this.ShopInfoConfigViewModel == null)
                    {
                        // Once captured, the shop view model still gets the current product codes
                        // on every visit. This reads ChooseProductViewModel, so it expects the
                        // product page to have been shown earlier.
                        this.ShopInfoConfigViewModel = iBaseView.ViewModel as ShopInfoConfigViewModel;
                    }
                    if (this.ChooseProductViewModel.SelectedItem != null)
                    {
                        this.ShopInfoConfigViewModel.ProductCode = this.ChooseProductViewModel.SelectedItem.Code;
                        this.ShopInfoConfigViewModel.ProductCodeExt = this.ChooseProductViewModel.SelectedItem.CodeExt;
                    }

                    // Outside AddConfigWithCust, SetConfig for this page has already run in
                    // OnSelectedItemChanging when coming from the database page, so it is not
                    // repeated here.
                    if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.AddConfigWithCust)
                    {
                        //由于wpf绑定的原因，要先运行此语句，再去调用SetConfig()方法
                        //否则会数据不会生成，因为视图对象与VM绑定数据还没有是实时的
                        iBaseView.ViewModel.SetConfig();
                    }
                    // Keeps the general SetConfig call below from running again for the shop page.
                    needSetCfg = false;
                }

                // Every other page, whether captured now or revisited, gets SetConfig each time it
                // is shown.
                if (needSetCfg && iBaseView.ViewModel != null)
                {
                    iBaseView.ViewModel.SetConfig();
                }

                if (!_itemViewModel.Contains(iBaseView))
                {
                    _itemViewModel.Add(iBaseView);
                }
            }
        }

        private void OnPreviousCommand(object par)
        {

        }

        private void OnNextCommand(object par)
        {

        }

        /// <summary>
        /// Alerts on the first rule that fails and returns false; returns true only if all rules
        /// pass. Passing false skips every shop rule; the form-less branch of PartFinishShopInfo
        /// uses that.
        /// </summary>
        private bool CheckViewModel(bool isCheckShopInfoViewModel = true)
        {
            if (this.ChooseProductViewModel == null)
            {
                MsgAlertBox.Alert("提示", "选择产品视图模型不可用!");
                return false;
            }
            // In AddConfigWithCust status the database page may never have been shown, so a
            // database view model is created from the stored configuration instead of failing.
            // (In that status SetConfig leaves the database view model's unconfigured defaults.)
            if (this.DataBaseSetViewModel == null)
            {
                //如果是从平台登入，则设置数据库连接
                if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.AddConfigWithCust)
                {
                    // Builds the database view model and loads it from the stored configuration,
                    // so the save can go on without the page. The comment above notes what
                    // SetConfig leaves in this status.
                    this.DataBaseSetViewModel = new DataBaseSetViewModel(_waitCircle);
                    this.DataBaseSetViewModel.SetConfig();
                }
                else
                {
                    MsgAlertBox.Alert("提示", "数据库配置视图模型不可用");
                    return false;
                }
            }
            if (isCheckShopInfoViewModel)
            {
                if (this.ShopInfoConfigViewModel == null)
                {
                    MsgAlertBox.Alert("提示", "门店信息配置视图模型不可用!");
                    return false;
                }
                // ClientName must be non-null and non-empty. Later Contains calls in the save
                // paths depend on this.
                if (this.ShopInfoConfigViewModel.ClientName == null || this.ShopInfoConfigViewModel.ClientName == string.Empty)
                {
                    MsgAlertBox.Alert("提示", "客户名称不能为空!");

                    return false;
                }
                // The phone number is checked only when there is no ClientCode. Example:
                // ClientCode "" with Mobile "12345" fails the pattern and blocks saving; a filled
                // ClientCode skips the check.
                if ((this.ShopInfoConfigViewModel.ClientCode == null || this.ShopInfoConfigViewModel.ClientCode == string.Empty)
                    && CheckMobileIsError(this.ShopInfoConfigViewModel.Mobile))
                {

                    MsgAlertBox.Alert("提示", "客户-联系电话格式不正确!");

                    return false;
                }
                if (this.ShopInfoConfigViewModel.ShopName == null || this.ShopInfoConfigViewModel.ShopName == string.Empty)
                {
                    MsgAlertBox.Alert("提示", "门店名称不能为空!");
                    return false;
                }
                if (this.ShopInfoConfigViewModel.CurShopType == null || this.ShopInfoConfigViewModel.CurShopType == string.Empty)
                {
                    MsgAlertBox.Alert("提示", "门店类型不能为空!");
                    return false;
                }
                // When a token is still needed, the token prompt is shown and false is returned,
                // so saving waits until it is supplied.
                if (this.ShopInfoConfigViewModel.IsNeedSetToken())
                {
                    this.ShopInfoConfigViewModel.CallShowToken();
                    return false;
                }
            }
            return true;
        }

        private bool CheckIsNullOrEmpty(string field)
        {
            var isEmpty = false;
            if (string.IsNullOrEmpty(field) || field == string.Empty)
            {
                isEmpty = true;
            }
            return isEmpty;
        }

        //检验手机号码验证格式是否是否正确
        private bool CheckMobileIsError(string field)
        {
            // Returns true for a bad number. A blank or whitespace-only value counts as bad.
            if (string.IsNullOrWhiteSpace(field))
            {
                return true;
            }
            // Needs one or more leading 1s and then exactly ten digits. Example: "13812345678" is
            // a 1 followed by ten digits, matches, and returns false.
            if (Regex.IsMatch(field, "^[1]+\\d{10}$"))
            {
                return false;
            }
            return true;
        }

        private void OnFinishCommand(object par)
        {
            // par is the AddNewShopInfoForm when this is called from UpdateShopInfoConfig;
            // otherwise it is whatever the command binding passes. Product "15" takes the partial
            // path, and it needs a database view model even if that page was never opened.
            if (this.ChooseProductViewModel?.SelectedItem?.Code == "15")
            {
                if (this.DataBaseSetViewModel == null)
                {
                    this.DataBaseSetViewModel = new DataBaseSetViewModel(_waitCircle);
                    this.DataBaseSetViewModel.SetConfig();
                }
                PartFinishShopInfo(par);
            }
            else
            {
                NormalFinishShopInfo();
            }
        }

        private void PartFinishShopInfo(object par)
        {
            // The null-safe cast chooses the branch below: a form means remote registration, no
            // form means a plain flush.
            var form = par as AddNewShopInfoForm;
            LogWriter.Current.WriteText(AllowLogType.Debug, "保存系统设置配置", "开始");

            // Product and database settings go into the shared model before any validation, so a
            // later refusal still leaves them there unflushed. A missing product selection gives
            // null codes, but ChooseProductViewModel itself must already exist.
            SystemSetConfigHelper.Current.SystemSetModel.Product.Code = this.ChooseProductViewModel.SelectedItem == null ? null : this.ChooseProductViewModel.SelectedItem.Code;
            SystemSetConfigHelper.Current.SystemSetModel.Product.CodeExt = this.ChooseProductViewModel.SelectedItem == null ? null : this.ChooseProductViewModel.SelectedItem.CodeExt;
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseName = this.DataBaseSetViewModel.DataBaseName;
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseNameItemList = this.DataBaseSetViewModel.DataBaseNameList.ToList();
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginName = this.DataBaseSetViewModel.LoginName;
            // The password is stored encrypted with the key held in SystemCacheHelper.
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginPass = DEncrypt.Encrypt(this.DataBaseSetViewModel.LoginPass, SystemCacheHelper.Current.LoginPassKey);
            // LoginType is set only when one of the two options is checked. If neither is, the
            // model keeps its earlier value.
            if (this.DataBaseSetViewModel.IsWinSqlChecked)
            {
                SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType = SystemSetDataBaseLoginType.Windows;
            }
            else if (this.DataBaseSetViewModel.IsAccountSqlChecked)
            {
                SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType = SystemSetDataBaseLoginType.ADOAccount;
            }
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.ServiceName = this.DataBaseSetViewModel.ServiceName;


            if (form != null)
            {
                // This work runs on the shop view model's own wait circle, not on _waitCircle.
                this.ShopInfoConfigViewModel._csptWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        // A return inside this try still runs the finally block, so LoadPart and
                        // the upload script run even when validation fails.
                        if (!CheckViewModel(true))
                        {
                            return;
                        }
                        // Client and shop fields go into the shared model before the remote call.
                        // The token and client code are overwritten below when the call succeeds.
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode = this.ShopInfoConfigViewModel.ClientCode;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientName = this.ShopInfoConfigViewModel.ClientName;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Contacter = this.ShopInfoConfigViewModel.Contacter;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo = this.ShopInfoConfigViewModel.DealersNo;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersName = this.ShopInfoConfigViewModel.DealersName;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Mobile = this.ShopInfoConfigViewModel.Mobile;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token = this.ShopInfoConfigViewModel.Token;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode = this.ShopInfoConfigViewModel.ShopCode;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopMobile = this.ShopInfoConfigViewModel.ShopMobile;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopName = this.ShopInfoConfigViewModel.ShopName;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType = this.ShopInfoConfigViewModel.CurShopType;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopAddress = this.ShopInfoConfigViewModel.ShopAddress;
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopDescription = this.ShopInfoConfigViewModel.ShopDescription;
                        bool res = true;

                        var custBranchInfo = new CustBranchInfo()
                        {
                            BranchInfo = new BranchInfo()
                            {
                                BranchId = this.ShopInfoConfigViewModel.ShopCode,
                                BranchName = this.ShopInfoConfigViewModel.ShopName,
                                BranchType = this.ShopInfoConfigViewModel.CurShopType,
                                ContactPhone = this.ShopInfoConfigViewModel.ShopMobile,
                                BranchAddress = this.ShopInfoConfigViewModel.ShopAddress,
                                SerialNo = this.ShopInfoConfigViewModel.SerialNo,
                                BranchDescription = this.ShopInfoConfigViewModel.ShopDescription
                            },

                            CustInfo = new CustInfo()
                            {
                                OrganNo = this.ShopInfoConfigViewModel.DealersNo,
                                CustName = this.ShopInfoConfigViewModel.ClientName,
                                Contact = this.ShopInfoConfigViewModel.Contacter,
                                ContactPhone = this.ShopInfoConfigViewModel.Mobile,
                                ProductId = this.ChooseProductViewModel.SelectedItem.Code,
                                ProductIdExt = this.ChooseProductViewModel.SelectedItem.CodeExt
                            }
                        };
                        // Convert.ToInt32 turns a null ClientCode into 0. A non-numeric value
                        // throws, and the outer catch reports it.
                        custBranchInfo.BranchInfo.CustId = Convert.ToInt32(this.ShopInfoConfigViewModel.ClientCode);
                        custBranchInfo.CustInfo.CustId = custBranchInfo.BranchInfo.CustId;
                        custBranchInfo.CustInfo.Token = this.ShopInfoConfigViewModel.Token;
                        // A failed location lookup is only logged. The branch then keeps default
                        // coordinates and no city or province.
                        try
                        {
                            var res2 = BusinessFactory.CreateBusinessBaiduMap().GetMapLocation();
                            custBranchInfo.BranchInfo.Longitude = res2.content.point.x;
                            custBranchInfo.BranchInfo.Latitude = res2.content.point.y;
                            custBranchInfo.BranchInfo.City = res2.content.address_detail.city;
                            custBranchInfo.BranchInfo.Province = res2.content.address_detail.province;
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Current.WriteEx(AllowLogType.Error, "获取百度地图位置异常!", ex);
                        }

                        // Gets a group serial number for the chosen product before the customer is
                        // sent.
                        custBranchInfo.CustInfo.GroupSerialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(this.ChooseProductViewModel.SelectedItem.Code, null, null);

                        // If no dealer number was entered, one is looked up from the product, and
                        // the branch takes the same value.
                        if (string.IsNullOrWhiteSpace(custBranchInfo.CustInfo.OrganNo))
                        {
                            custBranchInfo.CustInfo.OrganNo = BusinessFactory.CreateBusinessBase().GetOrganInfoByProductCode(custBranchInfo.CustInfo.ProductId, null);
                        }
                        custBranchInfo.BranchInfo.OrganNo = custBranchInfo.CustInfo.OrganNo;
                        custBranchInfo.BranchInfo.SynStatus = 1;
                        LogWriter.Current.WriteObject(AllowLogType.Debug, "客户保存信息", custBranchInfo);
                        // These checks run after the object is built but before anything is sent.
                        // CheckViewModel(true) has already made the names non-empty, and a null
                        // address is treated as empty.
                        if (custBranchInfo.CustInfo.CustName == "未注册")
                        {
                            MsgAlertBox.Alert("提示", "客户名称不能为未注册！");
                            return;
                        }
                        if (custBranchInfo.CustInfo.CustName.Contains("'"))
                        {
                            MsgAlertBox.Alert("提示", "客户名称存在特殊的 “ ' ”符号！");
                            return;
                        }
                        if (custBranchInfo.BranchInfo.BranchName.Contains("'"))
                        {
                            MsgAlertBox.Alert("提示", "门店名称存在特殊的 “ ' ”符号！");
                            return;
                        }
                        if ((custBranchInfo.BranchInfo.BranchAddress ?? "").Contains("'"))
                        {
                            MsgAlertBox.Alert("提示", "门店地址存在特殊的 “ ' ”符号！");
                            return;
                        }
                        // Success needs response code "0000" together with ResVal. Any other
                        // result alerts and returns without flushing.
                        var res1 = BusinessFactory.CreateBusinessBoss().SetCustBranchInfo(custBranchInfo);
                        if (res1.code == "0000" && res1.data.ResVal)
                        {
                            //当是在平台上新增客户门店的逻辑
                            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token = res1.data.Token;
                            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode = res1.data.CustId.ToString();
                            res = SystemSetConfigHelper.Current.Flush(res1.data.CustId);

                            // 更新客户表服务器地址
                            var dataPart = (form.ucShopInfoConfig.ViewModel as ShopInfoConfigViewModel).SelectedCustData;
                            try
                            {
                                // Failure to write the server address is logged at Debug level and
                                // does not stop the save.
                                AbsDBUpdate.Create(custBranchInfo.CustInfo.ProductId)
                                           .InsertUpdateCustNo(res1.data.CustId,dataPart.ServerLinkStr);
                            }
                            catch (Exception ex)
                            {
                                LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:NormalFinishShopInfo:", "InsertUpdateCustNoByConfig: ,Message:" + ex.Message + ",StackTrace:" + ex.StackTrace);
                            }

                            // Links the data part's FlowId to the new customer id. This runs even
                            // if the flush failed, and the alert that follows reports only the
                            // flush result.
                            BusinessFactory.CreateBusinessPart().SetDataPartRecord(dataPart.FlowId
                                ,res1.data.CustId.ToString());
                            MsgAlertBox.Alert("提示", $"添加客户{(res ? "成功" : "失败")}");
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", "保存远程服务器失败!");
                            return;
                        }

                        LogWriter.Current.WriteText(AllowLogType.Debug, "保存系统设置配置", $"结束;flushRes={res}");
                        // The form closes and ShopInfoOnQuery is dispatched only after a
                        // successful flush. Both run on the UI thread.
                        if (res)
                        {
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                form.Close();
                                GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.ShopInfoOnQuery);
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "系统设置完成配置异常!", ex);
                        MsgAlertBox.Alert("提示",
                                $"系统配置保存异常:{ex.Message}",null);
                    }
                    finally
                    {
                        //更新本地库
                        try
                        {
                            // The part config reload and the upload script run once the save
                            // above has finished. Their failures are only logged.
                            SystemSetConfigHelper.Current.LoadPart();
                            // Uses the selected data part of this.ShopInfoConfigViewModel, which
                            // UpdateShopInfoConfig set to the form's view model before this path
                            // began.
                            BusinessFactory.CreateBusinessScript()
                                .PartDataUploadScriptByCustId(this.ShopInfoConfigViewModel.SelectedCustData);
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Current.WriteEx(AllowLogType.Error, "添加分库门店后重新加载!", ex);
                        }
                    }
                });

            }
            else
            {
                // Without a form, the shop rules are skipped and the shared model, already filled
                // above, is flushed as it is.
                _waitCircle.BeginExecute(() =>
                {
                    try
                    {
                        if (!CheckViewModel(false))
                        {
                            return;
                        }
                        var res = SystemSetConfigHelper.Current.Flush();
                        MsgAlertBox.Alert("提示", $"保存{(res ? "成功" : "失败")}");
                        if (res)
                        {
                            // A successful save after setup was finished moves the status to
                            // FinishConfigOkForRecord, and SystemSetByFinishId is dispatched.
                            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigOk ||
                                SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigFailedWithNew)
                            {
                                //如果信息配置成功
                                SystemSetConfigHelper.Current.ConfigStatus = ConfigStatus.FinishConfigOkForRecord;
                                GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.SystemSetByFinishId);
                            }
                        }

                        //如果没有配置好却已经又进行跳转了
                        if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.AddConfigWithCust)
                        {
                            // In AddConfigWithCust the close event is dispatched whether or not
                            // the flush succeeded.
                            GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.SystemSetByClose);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWriter.Current.WriteEx(AllowLogType.Error, "系统设置完成配置异常!", ex);
                        MsgAlertBox.Alert("提示", $"系统配置保存异常:{ex.Message}",null);
                    }
                });
            }
        }

        //正常的完成
        private void NormalFinishShopInfo()
        {
            // Validation runs on the calling thread before the wait circle starts, with the shop
            // rules included.
            if (!CheckViewModel(true))
            {
                return;
            }
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    LogWriter.Current.WriteText(AllowLogType.Debug, "保存系统设置配置", "开始");

                    // ClientName and ShopName are already known to be non-empty from
                    // CheckViewModel, so Contains is safe here.
                    if (this.ShopInfoConfigViewModel.ClientName == "未注册")
                    {
                        MsgAlertBox.Alert("提示", "客户名称不能为未注册！");
                        return;
                    }
                    if (this.ShopInfoConfigViewModel.ClientName.Contains("'"))
                    {
                        MsgAlertBox.Alert("提示", "客户名称存在特殊的 “ ' ”符号！");
                        return;
                    }
                    if (this.ShopInfoConfigViewModel.ShopName.Contains("'"))
                    {
                        MsgAlertBox.Alert("提示", "门店名称存在特殊的 “ ' ”符号！");
                        return;
                    }
                    // A null address becomes empty, and a whitespace-only address passes without
                    // the apostrophe check.
                    if (!String.IsNullOrWhiteSpace(this.ShopInfoConfigViewModel.ShopAddress ?? ""))
                    {
                        if ((this.ShopInfoConfigViewModel.ShopAddress ?? "").Contains("'"))
                        {
                            MsgAlertBox.Alert("提示", "门店地址存在特殊的 “ ' ”符号！");
                            return;
                        }
                    }

                    // SystemSetHelper gets the product codes and both view models and saves them
                    // to the configuration file. Its result drives the alert and the status change
                    // below.
                    var res = SystemSetHelper
                        .Create(this.ChooseProductViewModel?.SelectedItem?.Code, this.ChooseProductViewModel?.SelectedItem?.CodeExt, this.DataBaseSetViewModel, this.ShopInfoConfigViewModel)
                        .SaveInConfigFile();
                    LogWriter.Current.WriteText(AllowLogType.Debug, "保存系统设置配置", $"结束;flushRes={res}");
                    MsgAlertBox.Alert("提示", $"保存{(res ? "成功" : "失败")}");

                    if (res)
                    {
                        // Same status change as the flush path: finished setups move to
                        // FinishConfigOkForRecord and signal completion.
                        if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigOk ||
                            SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigFailedWithNew)
                        {
                            //如果信息配置成功
                            SystemSetConfigHelper.Current.ConfigStatus = ConfigStatus.FinishConfigOkForRecord;
                            GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.SystemSetByFinishId);
                        }
                    }

                    //如果没有配置好却已经又进行跳转了
                    if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.AddConfigWithCust)
                    {
                        // Dispatched whatever the save result was, as long as the status is still
                        // AddConfigWithCust.
                        GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.SystemSetByClose);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "系统设置完成配置异常!", ex);
                    MsgAlertBox.Alert("提示", $"系统配置保存异常:{ex.Message}");
                }
            });
        }

        private void OnCancelCommand(object par)
        {
            // Does nothing when no handler is attached.
            if (CloseEvent != null)
            {
                CloseEvent.Invoke();
            }
        }

        private void Init()
        {
            // The four commands are created here, so binding sees them only after the constructor
            // has run.
            PreviousCommand = new SimpleCommand(OnPreviousCommand);
            NextCommand = new SimpleCommand(OnNextCommand);
            FinishCommand = new SimpleCommand(OnFinishCommand);
            CancelCommand = new SimpleCommand(OnCancelCommand);

            // Once setup is finished, the first menu entry and the left navigation are disabled.
            // Moves between the other pages are then checked by OnSelectedItemChanging.
            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigOk ||
                SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.FinishConfigFailedWithNew)
            {
                FirstNavigateIsEnabled = false;
                LeftNavigateIsEnabled = false;
            }
        }

        /// <summary>
        /// Handler for ShopInfoPartUpdateFinish. It takes the form's shop view model, requires a
        /// selected customer data part, then finishes with the form as parameter. For product "15"
        /// that leads into the remote registration branch; other products go to
        /// NormalFinishShopInfo, which ignores the form.
        /// </summary>
        private void UpdateShopInfoConfig(AddNewShopInfoForm form)
        {
            this.ShopInfoConfigViewModel = form.ucShopInfoConfig.ViewModel as ShopInfoConfigViewModel;

            if (this.ShopInfoConfigViewModel.SelectedCustData == null)
            {
                MsgAlertBox.Alert("提示", $"当前没有选中配置的客户数据"); 
                return;
            }

            OnFinishCommand(form);
        }
    }
}
