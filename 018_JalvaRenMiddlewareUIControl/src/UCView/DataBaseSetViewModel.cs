/*
 * Backs the database step of the setup screens. It holds the server, login mode, credentials and
 * database name as bindable properties, and it fills the database drop-down from the server on
 * demand. SetConfig fills the fields either from the saved configuration or from defaults,
 * depending on the current config status. CheckDbConnect is the gate before the restore form
 * opens: it validates the fields, writes the connection string into SystemCacheHelper.Current,
 * tests the connection, then checks the database against the selected product. The restore form's
 * success callback later reuses that cached connection string to offer a backup restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.Collections.ObjectModel;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Common.Imp.Model;
using JalvaRen.Middleware.Common.Component.UI.Control;
namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// 数据库配置视图模型
    /// </summary>
    public class DataBaseSetViewModel : ConfigItemViewModel
    {
        /// <summary>
        /// 加载数据库名列表时的等待圈
        /// </summary>
        private JalvaRen.Middleware.Common.Component.SupportComponet.Imp.IWaitCircle _waitCircle;

        /// <summary>
        /// 创建数据库配置试图模型
        /// </summary>
        /// <returns></returns>
        public static DataBaseSetViewModel Create()
        {
            // Goes through the private constructor, which assigns neither the wait circle nor any
            // of the three commands, so those stay null on an instance made here.
            return new DataBaseSetViewModel();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private DataBaseSetViewModel()
        {
        }

        /// <summary>
        /// The working constructor. The wait circle it receives is used by LoadDataBaseNameList and
        /// handed on to the restore form, and each command is bound to its handler here.
        /// </summary>
        public DataBaseSetViewModel(IWaitCircle waitCircle)
        {
            this._waitCircle = waitCircle;
            DbTestCommand = new SimpleCommand(OnDbTestCommand);
            DataBaseConfigCommand = new SimpleCommand(OnDataBaseConfigCommand);
            RetrieveCustCommand=new SimpleCommand(OnRetrieveCustCommand);
        }

  
        /// <summary>
        /// 控制控件是否可用
        /// </summary>
        private bool _canConfig = true;
        /// <summary>
        /// SetConfig sets this to false when a configuration is already saved and to true
        /// otherwise.
        /// </summary>
        public bool CanConfig
        {
            get { return _canConfig; }
            set { _canConfig = value; OnPropertyChanged("CanConfig"); }
        }

        /// <summary>
        /// 服务器名
        /// </summary>
        private string _serviceName;
        public string ServiceName
        {
            get { return _serviceName; }
            set { _serviceName = value; OnPropertyChanged("ServiceName"); }
        }

        /// <summary>
        /// 登录名
        /// </summary>
        private string _loginName;
        public string LoginName
        {
            get { return _loginName; }
            set { _loginName = value; OnPropertyChanged("LoginName"); }
        }

        /// <summary>
        /// 登录密码
        /// </summary>
        private string _loginPass;
        public string LoginPass
        {
            get { return _loginPass; }
            set { _loginPass = value; OnPropertyChanged("LoginPass"); }
        }

        /// <summary>
        /// 是否选择windows验证方式登录SQL SERVER
        /// </summary>
        private bool _isWinSqlChecked = true;
        /// <summary>
        /// The two login flags are kept separately, and only SetConfig sets them as a pair. When
        /// both are true, LoadDataBaseNameList and OnDbTestCommand take the account path, while
        /// CheckDbConnect takes the Windows path.
        /// </summary>
        public bool IsWinSqlChecked
        {
            get { return  _isWinSqlChecked; }
            set { _isWinSqlChecked = value; OnPropertyChanged("IsWinSqlChecked"); }
        }

        /// <summary>
        /// 是否选择账号登录SQL SERVER
        /// </summary>
        private bool _isAccountSqlChecked;
        public bool IsAccountSqlChecked
        {
            get { return _isAccountSqlChecked; }
            set { _isAccountSqlChecked = value; OnPropertyChanged("IsAccountSqlChecked"); }
        }

        /// <summary>
        /// 数据库名
        /// </summary>
        private string _dataBaseName = string.Empty;
        public string DataBaseName
        {
            get { return _dataBaseName; }
            set { _dataBaseName = value; OnPropertyChanged("DataBaseName"); }
        }

        /// <summary>
        /// 数据库下拉列表是否打开的状态
        /// </summary>
        private bool _isDropDownOpen;
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set 
            { 
                _isDropDownOpen = value;
                OnPropertyChanged("IsDropDownOpen");
                // Only opening reloads, and it reloads on every opening, so the list reflects the
                // server and login fields as they are at that moment. Closing just records the
                // state.
                if (value == true)
                {
                    //下拉列表控件打开的时候才去获取打开数据库列表内容
                    LoadDataBaseNameList();
                }
            }
        }

        /// <summary>
        /// 数据库提示
        /// </summary>
        public string DataBaseTip
        {
            get {
                // Product code "15" gets a different tip text; ProductCode comes from the base
                // class.
                if (ProductCode == "15")
                {
                    return "选择城市平台配置数据库";
                }
                return "连接到一个数据库"; }
        }

        

        /// <summary>
        /// 数据库名
        /// </summary>
        private ObservableCollection<string> _dataBaseNameList = new ObservableCollection<string>();
        public ObservableCollection<string> DataBaseNameList
        {
            get { return _dataBaseNameList; }
            set 
            { 
                // Replacing the whole collection raises DataBaseNameList. LoadDataBaseNameList
                // instead clears and adds in place, which relies on the collection's own change
                // events.
                _dataBaseNameList = value;
                OnPropertyChanged("DataBaseNameList");
            }
        }
        /// <summary>
        /// 控制控件显示隐藏
        /// </summary>
        private Visibility _controlVis;
        public Visibility ControlVis
        {
            get { return _controlVis; }
            set { _controlVis = value; OnPropertyChanged("ControlVis"); }
        }


        /// <summary>
        /// Starts collapsed and is only made visible, by SetConfig, when the product code is "15".
        /// </summary>
        private Visibility _dataBaseConfigVis= Visibility.Collapsed;
        public Visibility DataBaseConfigVis
        {
            get { return _dataBaseConfigVis; }
            set { _dataBaseConfigVis = value; OnPropertyChanged("DataBaseConfigVis"); }
        }

        /// <summary>
        /// Starts collapsed. LoadDataBaseNameList shows it after a non-null fetch for any product
        /// code other than "15", exposing RetrieveCustCommand.
        /// </summary>
        private Visibility _btnRetrieveVis = Visibility.Collapsed;
        public Visibility BtnRetrieveVis
        {
            get { return _btnRetrieveVis; }
            set { _btnRetrieveVis = value; OnPropertyChanged("BtnRetrieveVis"); }
        }

        /// <summary>
        /// 数据库测试命令
        /// </summary>
        public System.Windows.Input.ICommand DbTestCommand { get; set; }
        /// <summary>
        /// 数据库判断命令
        /// </summary>
        public System.Windows.Input.ICommand DataBaseConfigCommand { get; set; }

        /// <summary>
        /// Runs OnRetrieveCustCommand, which validates the connection before opening the restore
        /// form.
        /// </summary>
        public System.Windows.Input.ICommand RetrieveCustCommand { get; set; }

        /// <summary>
        /// 设置配置
        /// </summary>
        public override void SetConfig()
        {
            // ConfigStatus selects one of two setups; any other status leaves every field
            // untouched.
            if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.Configed)
            {
                CanConfig = false;
                this.ServiceName =  SystemSetConfigHelper.Current.SystemSetModel.DataBase.ServiceName;
                if (SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType == SystemSetDataBaseLoginType.Sql)
                {
                    this.IsAccountSqlChecked = true;
                    this.IsWinSqlChecked = false;
                    this.LoginName =  SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginName;
                    // The saved password is stored encrypted and is decrypted here with the cached
                    // LoginPassKey, so the field shows it as plain text.
                    this.LoginPass = DEncrypt.Decrypt(SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginPass, SystemCacheHelper.Current.LoginPassKey);/*解密*/
                }
                else if (SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType == SystemSetDataBaseLoginType.Window)
                {
                    this.IsWinSqlChecked = true;
                    this.IsAccountSqlChecked = false;
                }
                //如果配置过则隐藏
                this.ControlVis = Visibility.Collapsed;
                this.DataBaseName = SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseName;
                // The saved names are copied into a new collection, so the drop-down shows them
                // without contacting the server until it is opened.
                this.DataBaseNameList =new ObservableCollection<string>( SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseNameItemList);

                // This branch compares the saved product code, while the unconfigured branch below
                // uses base.ProductCode.
                if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "15")
                {
                    this.DataBaseConfigVis = Visibility.Visible;
                } 
            }
            else if (SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigNotExistsSet || SystemSetConfigHelper.Current.ConfigStatus == ConfigStatus.NotConfigExistsSet)
            {
                CanConfig = true;
                this.ServiceName = ".";//初始化设置当前机器URL跟别的工作站区分开
                //如果产品类型为城市平台，那么数据库配置需要选择城市平台的数据库名，与ERP区分
                if (base.ProductCode == "15")
                {
                    this.DataBaseConfigVis = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// 检测是否选择数据库
        /// </summary>
        /// <returns></returns>
        public bool CheckDbConnect()
        {
            bool result = true;
            // The message is reset on every call, so GetCheckDbConnectMsg reports only the latest
            // check.
            _checkDbConnectMsg = null;
            // Validation stops at the first failure, in this order: server, database name, then
            // (account login only) login name and password. Whitespace-only values count as empty.
            if (this.ServiceName == null || string.IsNullOrEmpty(this.ServiceName.Trim()))
            {
                _checkDbConnectMsg = "服务器名不能为空";
                result = false;
            }
            else if (this.DataBaseName == null || string.IsNullOrEmpty(this.DataBaseName.Trim()))
            {
                _checkDbConnectMsg = "数据库名不能为空";
                result = false;
            }
            else if (this.IsAccountSqlChecked == true)
            {
                if (this.LoginName == null || string.IsNullOrEmpty(this.LoginName.Trim()))
                {
                    _checkDbConnectMsg = "数据库登录名不能为空";
                    result = false;
                }
                else if (this.LoginPass == null || string.IsNullOrEmpty(this.LoginPass.Trim()))
                {
                    _checkDbConnectMsg = "数据库登录密码不能为空";
                    result = false;
                }
                
            }
            if (result)
            {
                var isWinSqlChecked = this.IsWinSqlChecked;
                var isAccountSqlChecked = this.IsAccountSqlChecked;
                var serviceName = this.ServiceName;
                var dataBaseName = this.DataBaseName;
                var loginName = this.LoginName;
                var loginPass = this.LoginPass;
                try
                {
                    // When neither login flag is set, no test runs and result stays true into the
                    // version check.
                    if (isWinSqlChecked)
                    {
                        // The cached connection string is overwritten before the test runs, so it
                        // holds the last values tried even when the test fails. RetrieveSuccess
                        // later hands it to the restore form.
                        SystemCacheHelper.Current.ConnectionString = string.Format("Data Source={0};Integrated Security=True; Initial Catalog={1}", this.ServiceName, this.DataBaseName);
                        result = BusinessFactory.CreateBusinessBase().TestDataBaseName(serviceName, dataBaseName);
                    }
                    else if (isAccountSqlChecked)
                    {
                        SystemCacheHelper.Current.ConnectionString = string.Format("Data Source={0};User ID={1};Password={2}; Initial Catalog={3}", serviceName, loginName, loginPass, dataBaseName);
                        result = BusinessFactory.CreateBusinessBase().TestDataBaseName(serviceName, dataBaseName, loginName, loginPass);
                    }
                }
                catch(Exception ex)
                {
                    this._checkDbConnectMsg = "数据库连接不可用!";
                    result = false;
                    //数据库连接错误日志记录
                    LogWriter.Current.WriteEx(AllowLogType.Error, "数据库配置-数据库检测异常", ex);
                }
                try
                {
                    // The product match is checked only after a successful connection test.
                    // CheckConfigVersion is given base.ProductCode and ProductCodeExt.
                    if (result==true)
                    {
                        if (!BusinessFactory.CreateBusinessBase().CheckConfigVersion(base.ProductCode,base.ProductCodeExt))
                        {
                            this._checkDbConnectMsg = "当前选择的数据库与上一步选择的产品类型不匹配!";
                            result = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception here also fails the check, and its message replaces any
                    // earlier one.
                    this._checkDbConnectMsg = "当前数据库版本检测异常!";
                    result = false;
                    //数据库连接错误日志记录
                    LogWriter.Current.WriteEx(AllowLogType.Error, "数据库配置-数据库检测异常", ex);
                }

            }
            return result;
        }

        /// <summary>
        /// 检测数据库连接的信息
        /// </summary>
        private string _checkDbConnectMsg = null;
        /// <summary>
        /// 检测是否选择数据库
        /// </summary>
        /// <returns></returns>
        public string GetCheckDbConnectMsg()
        {
            // Returns null when the last CheckDbConnect passed or when none has run yet.
            return _checkDbConnectMsg;
        }

        /// <summary>
        /// 加载数据库名列表
        /// </summary>
        private void LoadDataBaseNameList(bool isSetFirst=false)
        {
            
            // The list is cleared before the fetch starts, so it stays empty if the server name is
            // blank, no login flag is set or the fetch throws.
            DataBaseNameList.Clear();
            List<Model.Data.Boss.DataBaseNameModel> dbnModelList = null;
            //异步增加等待状态
            _waitCircle.BeginExecute(() =>
                {
                    // Everything in this lambda runs through _waitCircle.BeginExecute. Failures
                    // are caught here and shown as a connection alert rather than propagated.
                    try
                    {
                        if (this.ServiceName != null && !string.IsNullOrEmpty(this.ServiceName.Trim()))
                        {
                            if (this.IsAccountSqlChecked == true)/*sql server用户名密码登录下拉事件*/
                            {
                                // Account login passes the login name and password; Windows login
                                // passes only the server.
                                dbnModelList = BusinessFactory.CreateBusinessBase().GetDataBaseNameList(this.ServiceName, this.LoginName, this.LoginPass);
                            }
                            else if (this.IsWinSqlChecked == true)
                            {
                                dbnModelList = BusinessFactory.CreateBusinessBase().GetDataBaseNameList(this.ServiceName);
                            }
                            //请求数据库名列表
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                //如果不为空则赋值给属性
                                if (dbnModelList != null)
                                {
                                    // Names are added inside the dispatcher's Invoke, so the bound
                                    // collection changes on the UI thread. For product code "15",
                                    // only names starting with "kmshopSetting" are kept, compared
                                    // via ToUpper: "KMSHOPSETTING_A" is kept and "ERP01" is
                                    // dropped.
                                    dbnModelList.ForEach(n =>
                                    {
                                        if (base.ProductCode == "15")
                                        {
                                            if (n.Name.ToUpper().StartsWith("kmshopSetting".ToUpper()))
                                            {
                                                DataBaseNameList.Add(n.Name);
                                            }
                                        }
                                        else
                                        {
                                            DataBaseNameList.Add(n.Name);
                                        }
                                    });
                                    // isSetFirst is true only from DataBaseConfigCommand. For
                                    // product "15" with exactly one matching name, that name
                                    // becomes DataBaseName; two matches leave the selection
                                    // unchanged.
                                    if (isSetFirst==true)
                                    {
                                        if (base.ProductCode == "15"&&DataBaseNameList.Count()==1)
                                        {
                                            this.DataBaseName =DataBaseNameList[0] ;
                                        }
                                    }
                                    //选择成功数据库之后显示备份还原的按钮
                                    if (base.ProductCode != "15")
                                    {
                                        // Shown whenever the fetch returned a list, even an empty
                                        // one.
                                        this.BtnRetrieveVis = Visibility.Visible;
                                    }
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions thrown inside the dispatcher callback also land here, because
                        // Dispatcher.Invoke rethrows them to its caller.
                        MsgAlertBox.Alert("提示","数据库连接不可用!");
                        //数据库连接错误日志记录
                        LogWriter.Current.WriteEx(AllowLogType.Error, "加载数据库名列表异常!", ex);
                    }
                });
        }

        /// <summary>
        /// 处理数据库测试命令
        /// </summary>
        /// <param name="par"></param>
        private void OnDbTestCommand(object par)
        {
            // The database name is checked before the server name, so with both blank the user is
            // asked for the database first. Unlike CheckDbConnect, this path neither writes the
            // cached connection string nor checks the product.
            if (this.DataBaseName == null || string.IsNullOrEmpty(this.DataBaseName.Trim()))
            {
                MsgAlertBox.Alert("提示", "请选择数据库名称");
                return;
            }
            if (this.ServiceName == null || string.IsNullOrEmpty(this.ServiceName.Trim()))
            {
                MsgAlertBox.Alert("提示", "请输入服务器名");
                return;
            }

            try
            {
                // Account login is tried first when both flags are set.
                if (this.IsAccountSqlChecked == true)
                {
                    var result = BusinessFactory.CreateBusinessBase().TestDataBaseName(this.ServiceName, this.DataBaseName,
                            this.LoginName, this.LoginPass);
                    this.ShowMsgDialog(result);
                }
                else if (this.IsWinSqlChecked == true)
                {
                    var result = BusinessFactory.CreateBusinessBase().TestDataBaseName(this.ServiceName, this.DataBaseName);
                    this.ShowMsgDialog(result);
                }
                else
                {
                    MsgAlertBox.Alert("提示", "请选择一种数据库的登录方式!");
                }

                
            }
            catch (Exception ex)
            {
                //测试数据库命令连接日志
                LogWriter.Current.WriteEx(AllowLogType.Error, "Db 测试命令失败", ex);
                // Any exception is logged and reported to the user as a failed test.
                this.ShowMsgDialog(false);
            }
        }

        /// <summary>
        /// 处理数据库判断命令
        /// </summary>
        /// <param name="par"></param>
        private void OnDataBaseConfigCommand(object par)
        {
            // Passes true so that a single matching database can be preselected for product code
            // "15".
            LoadDataBaseNameList(true);
        }

        /// <summary>
        /// 测试数据库命令
        /// </summary>
        /// <param name="isTestOk"></param>
        private void ShowMsgDialog(bool isTestOk)
        {
            MsgAlertBox.Alert("提示", isTestOk ? "测试数据库成功!" : "测试数据库失败!");
        }

        /// <summary>
        /// 处理数据库备份还原命令
        /// </summary>
        /// <param name="par"></param>
        private void OnRetrieveCustCommand(object par)
        {
            //检测数据库连接是否已经选择
            if (CheckDbConnect())
            {
                // The form shares this view model's wait circle and is given RetrieveSuccess as
                // the callback it raises with an int id and a string.
                RetrieveCustForm retrieveCustForm = new RetrieveCustForm(this._waitCircle);
                retrieveCustForm.SetProductCode(base.ProductCode);
                retrieveCustForm.SetRetrieveSuccessEvent(new Action<int,string>(RetrieveSuccess));
                retrieveCustForm.Owner = Application.Current.MainWindow;
                // ShowDialog blocks until the form closes, with the main window as owner.
                retrieveCustForm.ShowDialog();
            }
            else
            {
                // Shows the message left by the failed CheckDbConnect.
                MsgAlertBox.Alert("提示", this._checkDbConnectMsg);
            }
        }



        /// <summary>
        /// Runs as the restore form's success callback. When the job-time request returns code
        /// "0000" and includes a job of type ErpDBTableBakAndRestoreJob, it offers to restore from
        /// backup.
        /// </summary>
        public void RetrieveSuccess(int custId,string br)
        {
            try
            {
                var jobTimeResult = BusinessFactory.CreateBusinessBoss().GetJobTimeInfo(custId,br);
                if (jobTimeResult.code == "0000")
                {
                    // Only the first matching job is used; without one, nothing is shown.
                    var erpJob = jobTimeResult.data.Where(n => n.JobType == "ErpDBTableBakAndRestoreJob").FirstOrDefault();
                    if (erpJob != null)
                    {
                        WinMsgAlertEx menuTip = new WinMsgAlertEx("提示", "线上有开启数据备份，是否需要使用备份还原当前数据库", true) { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen, IsNoNeedTimerForBtn = true };
                        //显示取消和确定的显示方式
                        menuTip.SetConfirmModelType();
                        menuTip.ShowDialog();
                        // ResVal true means the user confirmed. The restore form receives the
                        // connection string cached by the last CheckDbConnect.
                        if (menuTip.ResVal == true)//如果选择是则打开备份还原窗口
                        {
                            var win = new ErpDBTableBakAndRestoreForm(SystemCacheHelper.Current.ConnectionString, custId, br, base.ProductCode);
                            win.Owner = Application.Current.MainWindow;
                            win.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; the user sees no alert.
                LogWriter.Current.WriteEx(AllowLogType.Error, "DB备份时间间隔异常", e);
            }
        }
    }
}
