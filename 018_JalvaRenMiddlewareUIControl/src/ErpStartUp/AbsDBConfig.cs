/*
 * Runs the database and shop setup without showing the wizard, using values the ERP passes in.
 * Create picks the subclass by product code and builds both view models around one wait circle
 * that runs each action at once on the calling thread, so StartUp's steps finish in order. StartUp
 * lists the databases, fills the shop view model from the cloud record when a complete one comes
 * back or else from the ERP names, and then runs the later hooks. The base class leaves most hooks
 * empty and saves only the product and database settings.
 */
namespace JalvaRen.Middleware.UI.Control.ErpStartUp
{
    using JalvaRen.Middleware.Business.Data.Factory;
    using JalvaRen.Middleware.Common.Component.Common.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
    using JalvaRen.Middleware.Common.Imp.Sys;
    using JalvaRen.Middleware.Model.Data.Boss;
    using JalvaRen.Middleware.Model.Data.UI;
    using JalvaRen.Middleware.UI.Control.UCView;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// ERP启动方式的配置：不打开设置向导，用ERP传来的数据库、产品、客户与门店名称走完向导的三步——
    /// 列出数据库、向云端取回(或新建)门店信息、从业务库补全门店信息、保存配置(并登记到云端)、绑定云商管理员。
    /// 产品"15"(城市平台)用WXCSPTDBConfig，其余用CommonDBConfig。
    /// </summary>
    public abstract class AbsDBConfig
    {
        /// <summary>
        /// 无界面时同步执行的等待圈
        /// </summary>
        private class SyncWaitCircle : IWaitCircle
        {
            /// <summary>
            /// Runs the action immediately on the caller's thread, so any action passed in has
            /// finished before BeginExecute returns and the next step can read its results.
            /// </summary>
            public void BeginExecute(Action action)
            {
                action();
            }
        }

        public static AbsDBConfig Create(string dataSource, string loginName, string loginPass,
            string dataBaseName, string productCode, string productCodeExt,
            string custName, string branchName)
        {
            // Product code "15" gets WXCSPTDBConfig; any other code, including null, gets
            // CommonDBConfig.
            AbsDBConfig config = productCode == "15" ? (AbsDBConfig)new WXCSPTDBConfig() : new CommonDBConfig();
            config.ProductCode = productCode;
            config.ProductCodeExt = productCodeExt;
            config.CustName = custName;
            config.BranchName = branchName;
            // A blank or whitespace login name means Windows login, e.g. loginName "  " gives
            // DBLoginType.Window; otherwise SQL login is used.
            config.LoginType = string.IsNullOrWhiteSpace(loginName) ? DBLoginType.Window : DBLoginType.Sql;

            // One synchronous wait circle is shared by both view models.
            IWaitCircle waitCircle = new SyncWaitCircle();
            // ServiceName takes the ERP's data source, and the two radio flags are derived from
            // LoginType so that exactly one of them is true.
            config.DataBaseSetViewModel = new DataBaseSetViewModel(waitCircle)
            {
                ServiceName = dataSource,
                LoginName = loginName,
                LoginPass = loginPass,
                DataBaseName = dataBaseName,
                IsAccountSqlChecked = config.LoginType == DBLoginType.Sql,
                IsWinSqlChecked = config.LoginType == DBLoginType.Window,
                ProductCode = productCode,
                ProductCodeExt = productCodeExt
            };
            // The shop view model gets only the product codes here; its names are filled later by
            // the FromYsnShang or FromErp step.
            config.ShopInfoConfigViewModel = new ShopInfoConfigViewModel(waitCircle)
            {
                ProductCode = productCode,
                ProductCodeExt = productCodeExt
            };
            return config;
        }

        public string ProductCode { get; set; }

        public string ProductCodeExt { get; set; }

        /// <summary>
        /// ERP传来的客户名称，云端没有门店记录时使用
        /// </summary>
        public string CustName { get; set; }

        /// <summary>
        /// ERP传来的门店名称，云端没有门店记录时使用
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// Set by Create from the login name, then read by GetDataBaseNameListBase and
        /// SaveConfigFile.
        /// </summary>
        public DBLoginType LoginType { get; set; }

        public DataBaseSetViewModel DataBaseSetViewModel { get; set; }

        public ShopInfoConfigViewModel ShopInfoConfigViewModel { get; set; }

        /// <summary>
        /// 按向导的顺序执行配置
        /// </summary>
        public void StartUp()
        {
            // StartUp needs DataBaseSetViewModel and ShopInfoConfigViewModel to be set, as Create
            // does.
            LogWriter.Current.WriteText(AllowLogType.Debug, "AbsDBConfig StartUp", "开始:" + ProductCode + "," + DataBaseSetViewModel.DataBaseName);
            // The subclass step must fill DataBaseNameList, because SaveConfigFile later copies
            // that list.
            GetDataBaseNameList();

            var custBranchInfo = GetBranchInfoFromYunShang();
            // The cloud record is used only when it and both its CustInfo and BranchInfo are
            // present; a partial record falls back to the ERP names.
            if (custBranchInfo != null && custBranchInfo.CustInfo != null && custBranchInfo.BranchInfo != null)
            {
                SetShopInfoConfigViewModelFromYsnShang(custBranchInfo);
            }
            else
            {
                SetShopInfoConfigViewModelFromErp();
            }

            // These lookups run after the names are chosen and before saving, so overrides can
            // complete the shop view model before SaveConfigFile runs.
            GetBranchInfoFromDB();
            GetBranchExtInfoFromCustmoer();
            SaveConfigFile();
            // The administrator is bound only after the configuration has been saved.
            CreateYuShangAdmin();
            LogWriter.Current.WriteText(AllowLogType.Debug, "AbsDBConfig StartUp", "结束");
        }

        /// <summary>
        /// 数据库服务器上的数据库列表(按登录方式)
        /// </summary>
        protected List<DataBaseNameModel> GetDataBaseNameListBase()
        {
            // SQL login passes the server, user name and password; Windows login passes only the
            // server name.
            if (LoginType == DBLoginType.Sql)
            {
                return BusinessFactory.CreateBusinessBase().GetDataBaseNameList(DataBaseSetViewModel.ServiceName, DataBaseSetViewModel.LoginName, DataBaseSetViewModel.LoginPass);
            }
            return BusinessFactory.CreateBusinessBase().GetDataBaseNameList(DataBaseSetViewModel.ServiceName);
        }

        /// <summary>
        /// 填充DataBaseSetViewModel.DataBaseNameList
        /// </summary>
        protected abstract void GetDataBaseNameList();

        /// <summary>
        /// 向云端取门店信息，没有时返回null
        /// </summary>
        protected virtual CustBranchInfo GetBranchInfoFromYunShang()
        {
            // The base version reports no cloud record, so StartUp uses the ERP names.
            return null;
        }

        /// <summary>
        /// 用云端的门店信息填写门店信息配置
        /// </summary>
        protected virtual void SetShopInfoConfigViewModelFromYsnShang(CustBranchInfo custBranchInfo)
        {
        }

        /// <summary>
        /// 云端没有门店记录：用ERP传来的客户与门店名称
        /// </summary>
        protected virtual void SetShopInfoConfigViewModelFromErp()
        {
            ShopInfoConfigViewModel.ClientName = CustName;
            ShopInfoConfigViewModel.ShopName = BranchName;
        }

        /// <summary>
        /// 从业务库补全门店信息
        /// </summary>
        protected virtual void GetBranchInfoFromDB()
        {
        }

        /// <summary>
        /// 客户的扩展门店信息
        /// </summary>
        protected virtual void GetBranchExtInfoFromCustmoer()
        {
        }

        /// <summary>
        /// 保存配置：默认只写产品与数据库部分
        /// </summary>
        protected virtual void SaveConfigFile()
        {
            // Changes the shared settings model in place; only the product and database parts are
            // set here, and other sections keep their values.
            var model = SystemSetConfigHelper.Current.SystemSetModel;
            model.Product.Code = ProductCode;
            model.Product.CodeExt = ProductCodeExt;
            model.DataBase.ServiceName = DataBaseSetViewModel.ServiceName;
            model.DataBase.DataBaseName = DataBaseSetViewModel.DataBaseName;
            // ToList copies the current list into the settings, and DataBaseNameList must not be
            // null at this point, which is why the database list is filled first.
            model.DataBase.DataBaseNameItemList = DataBaseSetViewModel.DataBaseNameList.ToList();
            model.DataBase.LoginName = DataBaseSetViewModel.LoginName;
            // The password is stored encrypted with the cached LoginPassKey rather than as typed.
            model.DataBase.LoginPass = DEncrypt.Encrypt(DataBaseSetViewModel.LoginPass, SystemCacheHelper.Current.LoginPassKey);
            // Maps to the settings' own enum; any value other than Sql is saved as Window.
            model.DataBase.LoginType = LoginType == DBLoginType.Sql ? SystemSetDataBaseLoginType.Sql : SystemSetDataBaseLoginType.Window;
            // Called once, after every field above has been set.
            SystemSetConfigHelper.Current.Flush();
        }

        /// <summary>
        /// 绑定云商管理员
        /// </summary>
        protected virtual void CreateYuShangAdmin()
        {
        }
    }
}
