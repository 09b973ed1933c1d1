/*
 * View model for a shop and client configuration form: it fills the form's fields and decides
 * which fields are editable or visible. The constructor registers DealersSetCallBack and
 * TokenSetCallBack with a global event dispatcher, so results from other dialogs come back into
 * these properties. SetConfig chooses one of three fill paths. One reuses stored configuration
 * from SystemSetConfigHelper, one uses a branch record fetched remotely, and one reads the local
 * database and may raise ShowTokenEvent to ask for a token. Opening the drop-down reloads
 * CustDataList. Picking an entry runs SetConfig with that entry through _csptWaitCircle, and the
 * connection string of the selected entry is reused by later database calls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class ShopInfoConfigViewModel : ConfigItemViewModel
    {
        /// <summary>
        /// Wrappers registered with the global dispatcher in the constructor, under the dealer-set
        /// and token-set ids respectively.
        /// </summary>
        EventTurnMethod _systemInfoSetByDealer;
        EventTurnMethod _systemInfoSetByToken;
        /// <summary>
        /// _waitCircle is only stored here. _csptWaitCircle runs the work in LoadCustDataList and
        /// OnSelectedCustData, so it has to be assigned by the caller before the drop-down opens or
        /// an entry is selected.
        /// </summary>
        public IWaitCircle _waitCircle;
        public IWaitCircle _csptWaitCircle;
        string _clientCode;
        bool _clientCodeIsEnabled;
        Visibility _clientCodeVis;
        Visibility _tokenVis;
        /// <summary>
        /// Only this visibility starts as Collapsed. The other Visibility fields start at the enum
        /// default, which is Visible.
        /// </summary>
        Visibility _groupCustFrameVis = Visibility.Collapsed;
        Visibility _shopInfoVis;
        string _token;
        bool _tokenIsEnabled;
        string _clientName;
        bool _clientNameIsEnabled;
        string _dealersNo;
        string _dealersName;
        bool _dealersIsEnabled;
        Visibility _dealersSetVis;
        string _contacter;
        /// <summary>
        /// Contacter and mobile start editable, while every other IsEnabled flag starts as false.
        /// </summary>
        bool _contacterIsEnabled=true;
        string _mobile;
        bool _mobileIsEnabled = true;
        string _shopCode;
        bool _shopCodeIsEnabled;
        string _curShopType;
        bool _curShopTypeIsEnabled;
        string _shopName;
        string _shopMobile;
        string _shopAddress;
        string _shopDescription;
        string _serialNo;
        DataPartModel _selectedCustData ;
        ObservableCollection<DataPartModel> _custDataList = new ObservableCollection<DataPartModel>();
        bool _isDropDownOpen;
        /// <summary>
        /// Holds the message from the last exception in SetConfig's unconfigured path. SetConfig
        /// does not clear it, so read it only when IsSetConfigError is true.
        /// </summary>
        string _setConfigError = "";
        /// <summary>
        /// Raised asynchronously through CallShowToken when a token and client code must be
        /// entered.
        /// </summary>
        public event Action ShowTokenEvent;

        /// <summary>
        /// The private constructor used here skips the wait circle, the DealersSetCommand, the
        /// event registration and the ProductCode check.
        /// </summary>
        public static ShopInfoConfigViewModel Create()
        {
            return new ShopInfoConfigViewModel();
        }
        private ShopInfoConfigViewModel() { }

        /// <summary>
        /// Registers one callback per dispatcher id, each in its own EventDispatchItem. ProductCode
        /// "15" starts with the shop information section collapsed.
        /// </summary>
        public ShopInfoConfigViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            this.DealersSetCommand = new SimpleCommand(OnDealersSetCommand);
            _systemInfoSetByDealer = new EventTurnMethod(new Action<DealersSetResModel>(DealersSetCallBack), null, true);
            _systemInfoSetByToken = new EventTurnMethod(new Action<TokenSetResModel>(TokenSetCallBack), null, true);
            JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new
                            List<EventDispatchItem>() { 
                                new EventDispatchItem(SystemTurnIdHelper.SystemInfoSetByDealerSetId,new List<EventTurnMethod>(){_systemInfoSetByDealer}),
                                new EventDispatchItem(SystemTurnIdHelper.SystemInfoSetByTokenSetId,new List<EventTurnMethod>(){_systemInfoSetByToken})}
            );
            if (base.ProductCode == "15")
            {
                this.ShopInfoVis = Visibility.Collapsed;
            }

        }
        public string ClientCode
        {
            get
            {
                return _clientCode;
            }
            set
            {
                _clientCode = value;
                this.OnPropertyChanged("ClientCode");
            }
        }
        public bool ClientCodeIsEnabled
        {
            get
            {
                return _clientCodeIsEnabled;
            }
            set
            {
                _clientCodeIsEnabled = value;
                this.OnPropertyChanged("ClientCodeIsEnabled");
            }
        }

        public Visibility ClientCodeVis
        {
            get
            {
                return _clientCodeVis;
            }
            set
            {
                _clientCodeVis = value;
                this.OnPropertyChanged("ClientCodeVis");
            }
        }

        public Visibility TokenVis
        {
            get
            {
                return _tokenVis;
            }
            set
            {
                _tokenVis = value;
                this.OnPropertyChanged("TokenVis");
            }
        }
        public Visibility GroupCustFrameVis
        {
            get
            {
                return _groupCustFrameVis;
            }
            set
            {
                _groupCustFrameVis = value;
                this.OnPropertyChanged("GroupCustFrameVis");
            }
        }

        public Visibility ShopInfoVis
        {
            get
            {
                return _shopInfoVis;
            }
            set
            {
                _shopInfoVis = value;
                this.OnPropertyChanged("ShopInfoVis");
            }
        }

        public string Token
        {
            get
            {
                return _token;
            }
            set
            {
                _token = value;
                this.OnPropertyChanged("Token");
            }
        }
        public bool TokenIsEnabled
        {
            get
            {
                return _tokenIsEnabled;
            }
            set
            {
                _tokenIsEnabled = value;
                this.OnPropertyChanged("TokenIsEnabled");
            }
        }

        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                this.OnPropertyChanged("ClientName");
            }
        }
        public bool ClientNameIsEnabled
        {
            get
            {
                return _clientNameIsEnabled;
            }
            set
            {
                _clientNameIsEnabled = value;
                this.OnPropertyChanged("ClientNameIsEnabled");
            }
        }
        public string DealersNo
        {
            get
            {
                return _dealersNo;
            }
            set
            {
                _dealersNo = value;
                this.OnPropertyChanged("DealersNo");
            }
        }
        public string DealersName
        {
            get
            {
                return _dealersName;
            }
            set
            {
                _dealersName = value;
                this.OnPropertyChanged("DealersName");
            }
        }
        public bool DealersIsEnabled
        {
            get
            {
                return _dealersIsEnabled;
            }
            set
            {
                _dealersIsEnabled = value;
                this.OnPropertyChanged("DealersIsEnabled");
            }
        }

        public bool IsSetConfigError { get; set; }
        public ICommand DealersSetCommand { get; set; }
        public Visibility DealersSetVis
        {
            get
            {
                return _dealersSetVis;
            }
            set
            {
                _dealersSetVis = value;
                this.OnPropertyChanged("DealersSetVis");
            }
        }
        public string Contacter
        {
            get
            {
                return _contacter;
            }
            set
            {
                _contacter = value;
                this.OnPropertyChanged("Contacter");
            }
        }
        public bool ContacterIsEnabled
        {
            get
            {
                return _contacterIsEnabled;
            }
            set
            {
                _contacterIsEnabled = value;
                this.OnPropertyChanged("ContacterIsEnabled");
            }
        }
        public string Mobile
        {
            get
            {
                return _mobile;
            }
            set
            {
                _mobile = value;
                this.OnPropertyChanged("Mobile");
            }
        }
        public bool MobileIsEnabled
        {
            get
            {
                return _mobileIsEnabled;
            }
            set
            {
                _mobileIsEnabled = value;
                this.OnPropertyChanged("MobileIsEnabled");
            }
        }
        public string ShopCode
        {
            get
            {
                return _shopCode;
            }
            set
            {
                _shopCode = value;
                this.OnPropertyChanged("ShopCode");
            }
        }
        public bool ShopCodeIsEnabled
        {
            get
            {
                return _shopCodeIsEnabled;
            }
            set
            {
                _shopCodeIsEnabled = value;
                this.OnPropertyChanged("ShopCodeIsEnabled");
            }
        }
        public string CurShopType
        {
            get
            {
                return _curShopType;
            }
            set
            {
                _curShopType = value;
                this.OnPropertyChanged("CurShopType");
            }
        }
        public bool CurShopTypeIsEnabled
        {
            get
            {
                return _curShopTypeIsEnabled;
            }
            set
            {
                _curShopTypeIsEnabled = value;
                this.OnPropertyChanged("CurShopTypeIsEnabled");
            }
        }
        public string ShopName
        {
            get
            {
                return _shopName;
            }
            set
            {
                _shopName = value;
                this.OnPropertyChanged("ShopName");
            }
        }
        public string ShopMobile
        {
            get
            {
                return _shopMobile;
            }
            set
            {
                _shopMobile = value;
                this.OnPropertyChanged("ShopMobile");
            }
        }
        public string ShopAddress
        {
            get
            {
                return _shopAddress;
            }
            set
            {
                _shopAddress = value;
                this.OnPropertyChanged("ShopAddress");
            }
        }
        public string ShopDescription
        {
            get
            {
                return _shopDescription;
            }
            set
            {
                _shopDescription = value;
                this.OnPropertyChanged("ShopDescription");
            }
        }
        public string SerialNo
        {
            get
            {
                return _serialNo;
            }
            set
            {
                _serialNo = value;
                this.OnPropertyChanged("SerialNo");
            }
        }

        /// <summary>
        /// A non-null value starts OnSelectedCustData, which reruns SetConfig with that entry. A
        /// null value is only stored. SetConfig later reads the stored entry's connection string.
        /// </summary>
        public DataPartModel SelectedCustData
        {
            get
            {
                return _selectedCustData;
            }
            set
            {
                _selectedCustData = value;
                if (value != null)
                {
                    OnSelectedCustData(_selectedCustData);
                }

            }
        }

        public ObservableCollection<DataPartModel> CustDataList
        {
            get
            {
                return _custDataList;
            }
            set
            {
                _custDataList = value;
                this.OnPropertyChanged("CustDataList");
            }
        }

        /// <summary>
        /// Every time the drop-down opens, the list is cleared and fetched again.
        /// </summary>
        public bool IsDropDownOpen
        {
            get
            {
                return _isDropDownOpen;
            }
            set
            {
                _isDropDownOpen = value;
                this.OnPropertyChanged("IsDropDownOpen");
                if (value)
                {
                    LoadCustDataList();
                }
            }
        }

        /// <summary>
        /// Clears the list right away, then fetches in the wait circle. The remote group query is
        /// used only for its result code. When the code is "0000", the list is replaced through the
        /// property setter with the local data-part list. Any other code, or an exception, shows an
        /// alert and leaves the list empty. Exceptions are also logged.
        /// </summary>
        private void LoadCustDataList()
        {
            CustDataList.Clear();
            _csptWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        // The serial number is fetched with null connection and extra arguments
                        // before the group query, which takes it as input.
                        string serialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(this.ProductCode, null, null);
                        var result = BusinessFactory.CreateBusinessPart().GetCustGroupList(serialNo);//查询远程服务器组
                        if (result.code == "0000")
                        {
                            List<DataPartModel> lstCustInfo = BusinessFactory.CreateBusinessPart().GetDataPartList();//查询现有服务器数据库
                            CustDataList = new ObservableCollection<DataPartModel>(lstCustInfo);
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", "获取远程服务器组信息异常!");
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
        /// Passing null selects either the stored-configuration path or the global-status path.
        /// </summary>
        public override void SetConfig()
        {
            SetConfig(null);
        }

        /// <summary>
        /// The fill path is chosen in this order. First, data whose BOSSCustId is already in
        /// SystemSetPartModel uses that stored model. Next, no data together with a global Configed
        /// status uses the global stored model. Otherwise the remote branch lookup decides between
        /// the ExistsSet and NotExistsSet fills, and records the status globally when data is null,
        /// or under data.BOSSCustId otherwise.
        /// </summary>
        public void SetConfig(DataPartModel data)
        {
            // Cleared first so that the flag reflects only this call. Only the third path can set
            // it back to true.
            IsSetConfigError = false;

            // All text fields are cleared before any path runs, so a path that fails partway
            // leaves the remaining fields null.
            ResetData();
            //判断其他门店存在SelectedCustData)！=null情况，说明是需要用选择的数据连接
            string sqlConnection = null;
            // The connection comes from the previously selected entry, not from the data argument.
            // For example, "Provider=SQLOLEDB.1;Data Source=x" becomes "Data Source=x". With no
            // selection it stays null.
            if (_selectedCustData!=null)
            {
                sqlConnection = _selectedCustData.ServerLinkStr.Replace("Provider=SQLOLEDB.1;", "");
            }
            if (data != null && data.BOSSCustId != null && SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(data.BOSSCustId))
            {
                try
                {
                    // Refreshes SerialNo using the selected connection, then copies the stored
                    // model for this BOSSCustId into the fields.
                    SerialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(this.ProductCode, sqlConnection, null);//获取最新的序列号
                    SetConfigByConfiged(SystemSetConfigHelper.Current.SystemSetPartModel[data.BOSSCustId]);
                }
                catch (Exception ex)
                {

                    // Failures here only show an alert on the UI thread, marshalled through the
                    // dispatcher. IsSetConfigError stays false.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MsgAlertBox.Alert("提示", ex.Message);
                    }));
                }
                return;
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed && data == null)
            {
                //修改门店  
                try
                {
                    // Same refresh as above, but reads the global SystemSetModel through the
                    // default parameter of SetConfigByConfiged.
                    SerialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(this.ProductCode, sqlConnection, null);//获取最新的序列号
                    SetConfigByConfiged();
                }
                catch (Exception ex)
                {

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MsgAlertBox.Alert("提示", ex.Message);
                    }));

                }
            }
            else
            {
                // A null branch record stands for a blank serial number, a non-"0000" code,
                // missing data, or an exception. All of these lead to the local-database fill.
                try
                {
                    //获取序列号并插入
                    CustBranchInfo custBranchInfo = GetBranchInfoFromYunShang(sqlConnection);

                    // Without data, the outcome is stored in the global ConfigStatus. With data,
                    // it is stored per BOSSCustId in ConfigPartStatus, and the global status is
                    // left unchanged.
                    if (data == null)
                    {
                        if (custBranchInfo != null)
                        {
                            SystemSetConfigHelper.Current.ConfigStatus = ConfigStatus.NotConfigExistsSet;
                            SetConfigByNotConfigExistsSet(custBranchInfo);
                        }
                        else
                        {
                            SystemSetConfigHelper.Current.ConfigStatus = ConfigStatus.NotConfigNotExistsSet;
                            SetConfigByNotConfigNotExistsSet();
                        }

                    }
                    else
                    {
                        if (custBranchInfo != null)
                        {

                            // When BOSSCustId is null, no status is recorded, but the fields are
                            // still filled.
                            if (data.BOSSCustId != null)
                            {
                                if (SystemSetConfigHelper.Current.ConfigPartStatus.ContainsKey(data.BOSSCustId))
                                {
                                    SystemSetConfigHelper.Current.ConfigPartStatus[data.BOSSCustId] = ConfigStatus.NotConfigExistsSet;
                                }
                                else
                                {
                                    SystemSetConfigHelper.Current.ConfigPartStatus.Add(data.BOSSCustId, ConfigStatus.NotConfigExistsSet);
                                }
                            }
                            SetConfigByNotConfigExistsSet(custBranchInfo);

                        }
                        else
                        {
                            if (data.BOSSCustId != null)
                            {
                                if (SystemSetConfigHelper.Current.ConfigPartStatus.ContainsKey(data.BOSSCustId))
                                {
                                    SystemSetConfigHelper.Current.ConfigPartStatus[data.BOSSCustId] = ConfigStatus.NotConfigNotExistsSet;
                                }
                                else
                                {
                                    SystemSetConfigHelper.Current.ConfigPartStatus.Add(data.BOSSCustId, ConfigStatus.NotConfigNotExistsSet);
                                }
                            }
                            SetConfigByNotConfigNotExistsSet();
                        }

                    }

                }
                catch (Exception e)
                {

                    // Only the per-entry path shows an alert. The parameterless path records the
                    // error silently, for the caller to read through IsSetConfigError and
                    // GetSetConfigErrorMsg.
                    if (data != null)
                    {
                        MsgAlertBox.Alert("异常", e.Message);
                    }
                    _setConfigError = e.Message;
                    IsSetConfigError = true;

                }
            }
        }

        /// <summary>
        /// As a side effect, sets SerialNo before anything can fail. Every failure, whether a blank
        /// serial number, a non-"0000" code, null data or any exception, returns null, so callers
        /// cannot tell them apart.
        /// </summary>
        public CustBranchInfo GetBranchInfoFromYunShang(string dbConfig)
        {
            try
            {
                SerialNo = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(this.ProductCode, dbConfig, null);
                LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:ShopInfoConfigViewModel:", "SerialNo:" + SerialNo);
                if (string.IsNullOrWhiteSpace(SerialNo))
                {
                    return null;
                }

                var res = BusinessFactory.CreateBusinessBoss().GetCustBranch(SerialNo);
                if (res.code == "0000" && res.data != null)
                {
                    return res.data;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {

                return null;
            }
            

        }

        /// <summary>
        /// True only when the global status is one of the two NotConfig states, the shop type is
        /// "2", and ClientCode or Token is null. For example, after
        /// SetConfigByNotConfigNotExistsSet with type "2", Token is still null from ResetData, so
        /// this returns true until TokenSetCallBack fills it. The global status is checked even
        /// when the per-entry path ran.
        /// </summary>
        public bool IsNeedSetToken()
        {
            bool isNeed = false;
            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigExistsSet ||
                SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigNotExistsSet)
            {
                if (this.CurShopType == "2")
                {
                    if (this.ClientCode == null || this.Token == null)
                    {
                        isNeed = true;
                    }
                }
            }
            return isNeed;
        }

        /// <summary>
        /// Clears text fields only. IsEnabled flags, visibilities and SerialNo keep their previous
        /// values.
        /// </summary>
        void ResetData()
        {
            this.ClientCode = null;
            this.Token = null;
            this.ClientName = null;
            this.DealersName = null;
            this.DealersNo = null;
            this.Contacter = null;
            this.Mobile = null;
            this.ShopCode = null;
            this.CurShopType = null;
            this.ShopName = null;
            this.ShopMobile = null;
            this.ShopAddress = null;
            this.ShopDescription = null;

        }

        /// <summary>
        /// Uses the global SystemSetModel when no model is passed. DealersName is not copied, so it
        /// stays null after ResetData. A null ShopInfo, ClientInfoSet or ShopInfoSet throws, and
        /// the exception is caught in SetConfig. Shop types "0" and "1" lock the same fields. Type
        /// "2" also locks contacter and mobile. Any other type leaves the flags from the previous
        /// fill.
        /// </summary>
        void SetConfigByConfiged(SystemSetConfigModel model = null)
        {
            if (model == null)
            {
                model = SystemSetConfigHelper.Current.SystemSetModel;
            }

            this.ClientCode = model.ShopInfo.ClientInfoSet.ClientCode;
            this.Token = model.ShopInfo.ClientInfoSet.Token;
            this.ClientName = model.ShopInfo.ClientInfoSet.ClientName;
            this.Contacter = model.ShopInfo.ClientInfoSet.Contacter;
            this.Mobile = model.ShopInfo.ClientInfoSet.Mobile;
            this.DealersNo = model.ShopInfo.ClientInfoSet.DealersNo;
            this.ShopCode = model.ShopInfo.ShopInfoSet.ShopCode;
            this.CurShopType = model.ShopInfo.ShopInfoSet.ShopType;
            this.ShopName = model.ShopInfo.ShopInfoSet.ShopName;
            this.ShopMobile = model.ShopInfo.ShopInfoSet.ShopMobile;
            this.ShopAddress = model.ShopInfo.ShopInfoSet.ShopAddress;
            this.ShopDescription = model.ShopInfo.ShopInfoSet.ShopDescription;

            switch (this.CurShopType)
            {
                case "0":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    ContacterIsEnabled = true;
                    MobileIsEnabled = true;
                    DealersSetVis = Visibility.Collapsed;
                    break;
                case "1":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    ContacterIsEnabled = true;
                    MobileIsEnabled = true;
                    DealersSetVis = Visibility.Collapsed;
                    break;
                case "2":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    ContacterIsEnabled = false;
                    MobileIsEnabled = false;
                    DealersSetVis = Visibility.Collapsed;
                    break;
            }
        }

        public string GetSetConfigErrorMsg()
        {
            return _setConfigError;
        }
        /// <summary>
        /// Exceptions are logged and alerted here and are not rethrown, so SetConfig's catch never
        /// sees them and IsSetConfigError stays false for this path.
        /// </summary>
        public void SetConfigByNotConfigNotExistsSet()
        {

            try
            {
                string sqlConnection = null;
                // Same provider-prefix strip as in SetConfig, based on the current selection.
                if (this.SelectedCustData != null)
                {
                    sqlConnection = this.SelectedCustData.ServerLinkStr.Replace("Provider=SQLOLEDB.1;", "");
                }

                GetConfigInfoFromDb(sqlConnection);
                //这里获取服务器组代码的时候，不能用传进来的数据库，因为现在是需要获取当前登陆主机所属的服务器组代码，所以传入的参数应该为NULL
                this.DealersNo = BusinessFactory.CreateBusinessBase().GetOrganInfoByProductCode(this.ProductCode, null);
                // Types "0" and "1" hide the token and client code fields. Type "2" shows them.
                // Any other type leaves visibility unchanged, but DealersNo and the database
                // fields are still filled.
                if (CurShopType == "0" || CurShopType == "1")
                {
                    TokenVis = Visibility.Collapsed;
                    ClientCodeVis = Visibility.Collapsed;
                    DealersSetVis = Visibility.Visible;
                    // The client name is looked up with a null connection. A blank result unlocks
                    // the field so it can be typed in.
                    this.ClientName = BusinessFactory.CreateBusinessBase().GetCustNameByProductCode(this.ProductCode, null);
                    if (string.IsNullOrWhiteSpace(this.ClientName))
                    {
                        ClientNameIsEnabled = true;
                    }
                }
                else if (CurShopType == "2")
                {
                    TokenVis = Visibility.Visible;
                    ClientCodeVis = Visibility.Visible;
                    DealersSetVis = Visibility.Visible;
                    // The token and client code stay read-only and are filled only through the
                    // token prompt, which comes back through TokenSetCallBack.
                    this.TokenIsEnabled = false;
                    this.ClientCodeIsEnabled = false; 
                    CallShowToken();
                }

            }
            catch (Exception e)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "门店信息配置-查询数据库异常", e);
                MsgAlertBox.Alert("异常", e.Message);
            }
        }

        /// <summary>
        /// Runs three separate queries on the same connection, where a null connection goes to the
        /// business layer as is. The branch code is trimmed when not empty. When the branch query
        /// returns null, name, address and phone keep their current values, which are null after
        /// ResetData.
        /// </summary>
        public void GetConfigInfoFromDb(string dbConfig)
        {
            var res = BusinessFactory.CreateBusinessBase().QueryOfflineBranchInfo(this.ProductCode, dbConfig);//获取门店所在服务器门店信息
            var branchCode = BusinessFactory.CreateBusinessBase().SelectBranchNo(this.ProductCode, dbConfig);//获取门店编码
            var branchType = BusinessFactory.CreateBusinessBase().SelectBranchType(this.ProductCode, dbConfig);//获取门店类型
            if (!string.IsNullOrEmpty(branchCode))
            {
                branchCode = branchCode.Trim();
            }
            this.ShopCode = branchCode;
            this.CurShopType = branchType;
            if (res != null)
            {
                this.ShopAddress = res.BranchAddres;
                this.ShopName = res.BranchName;
                this.ShopMobile = res.BranchTel;
            }
        }

        /// <summary>
        /// The null check avoids an exception when nobody has subscribed. Delegate BeginInvoke runs
        /// the handlers on a thread-pool thread, so any UI work in a handler must go through the
        /// dispatcher.
        /// </summary>
        public void CallShowToken()
        {
            if (ShowTokenEvent != null)
                ShowTokenEvent.BeginInvoke(null, null);

        }



        /// <summary>
        /// Requires non-null CustInfo and BranchInfo, since both are dereferenced straight away.
        /// The numeric CustId is stored as text in ClientCode.
        /// </summary>
        public void SetConfigByNotConfigExistsSet(CustBranchInfo custBranchInfo)
        {

            int custId = custBranchInfo.CustInfo.CustId;
            this.ClientCode = custId.ToString();
            this.Token = custBranchInfo.CustInfo.Token;
            this.ClientName = custBranchInfo.CustInfo.CustName;
            //服务器组代码在移动端上 不显示，如果获取到相应的服务器组代码，那么需要进行保存
            if (!string.IsNullOrWhiteSpace(custBranchInfo.CustInfo.OrganNo))
            {
                this.DealersNo = custBranchInfo.CustInfo.OrganNo;
            }
            this.Contacter = custBranchInfo.CustInfo.Contact;
            this.Mobile = custBranchInfo.CustInfo.ContactPhone;

            this.ShopCode = custBranchInfo.BranchInfo.BranchId;
            this.CurShopType = custBranchInfo.BranchInfo.BranchType;
            this.ShopName = custBranchInfo.BranchInfo.BranchName;
            this.ShopMobile = custBranchInfo.BranchInfo.ContactPhone;
            this.ShopAddress = custBranchInfo.BranchInfo.BranchAddress;
            this.ShopDescription = custBranchInfo.BranchInfo.BranchDescription;

            switch (this.CurShopType)
            {
                case "0":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    // The client name "未注册" ("unregistered") makes the name editable for types "0"
                    // and "1". Type "2" never unlocks it.
                    if (ClientName == "未注册")
                    {
                        ClientNameIsEnabled = true;
                    }
                    ContacterIsEnabled = true;
                    MobileIsEnabled = true;
                    DealersSetVis = Visibility.Collapsed;

                    break;
                case "1":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    if (ClientName == "未注册")
                    {
                        ClientNameIsEnabled = true;
                    }
                    ContacterIsEnabled = true;
                    MobileIsEnabled = true;
                    DealersSetVis = Visibility.Collapsed;
                    break;
                case "2":
                    ClientCodeIsEnabled = false;
                    TokenIsEnabled = false;
                    DealersIsEnabled = false;
                    ClientNameIsEnabled = false;
                    ContacterIsEnabled = false;
                    MobileIsEnabled = false;
                    DealersSetVis = Visibility.Collapsed;
                    break;
            }
        }

        private void OnDealersSetCommand(object par)
        {

        }
        /// <summary>
        /// Besides updating the form, writes DealersNo into the global SystemSetModel, so
        /// SystemSetModel.ShopInfo.ClientInfoSet must already exist.
        /// </summary>
        private void DealersSetCallBack(DealersSetResModel resModel)
        {
            this.DealersNo = resModel.OrganNo;
            this.DealersName = resModel.OrganName;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo = this.DealersNo;
        }

        /// <summary>
        /// Shows the shop section before filling, which overrides the collapse applied for product
        /// "15".
        /// </summary>
        private void OnSelectedCustData(DataPartModel data)
        {
            _csptWaitCircle.BeginExecute(() =>
            {
                ShopInfoVis = Visibility.Visible;
                SetConfig(data);
            });
        }

        /// <summary>
        /// Handles three outcomes. A "0000" code with data fills the client fields. A "0000" code
        /// with no data alerts and prompts again through CallShowToken. Any other code shows the
        /// code itself. Exceptions are shown as alerts and not rethrown.
        /// </summary>
        private void TokenSetCallBack(TokenSetResModel resModel)
        {
            try
            {
                var res = BusinessFactory.CreateBusinessBoss().GetCustInfo(resModel.ClientCode, resModel.Token);
                if (res.code == "0000" && res.data != null)
                {
                    this.ClientCode = resModel.ClientCode;
                    this.Token = resModel.Token;
                    this.ClientName = res.data.CustName;
                    this.Contacter = res.data.Contact;
                    this.Mobile = res.data.ContactPhone;
                    // Unlike SetConfigByNotConfigExistsSet, this overwrites DealersNo even when
                    // OrganNo is blank.
                    this.DealersNo = res.data.OrganNo;
                }
                else if (res.code == "0000" && res.data == null)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MsgAlertBox.Alert("提示", "客户编码不存在或与Token不匹配，请重新输入!");
                        CallShowToken();
                    }));
                }
                else
                {
                    MsgAlertBox.Alert("提示", res.code);
                }
            }
            catch (Exception e)
            {
                MsgAlertBox.Alert("提示", e.Message);
            }

        }
    }
}
