/*
 * Carries out the concrete steps of a database and shop setup flow whose skeleton lives in
 * AbsDBConfig. It fills the database name choices and builds a SQL connection string from the view
 * model's server, login, password and database fields. That string drives branch lookups both
 * remotely and from the database itself. It also saves the collected settings to the config file
 * and sends an encrypted admin login token to a remote service.
 */
namespace JalvaRen.Middleware.UI.Control.ErpStartUp
{
    using JalvaRen.Middleware.Business.Data.Factory;
    using JalvaRen.Middleware.Business.PDA.Remote;
    using JalvaRen.Middleware.Common.Component.Common.Imp;
    using JalvaRen.Middleware.Common.Imp.Sys;
    using JalvaRen.Middleware.Model.Data.UI;
    using JalvaRen.Middleware.Model.PDA.RequestDTO;
    using Model.Data.Boss;
    using System;
    using System.Configuration;

    public class CommonDBConfig : AbsDBConfig
    {
        /// <summary>
        /// Within this class only GetBranchInfoFromYunShang assigns this, so that method has to run
        /// before GetBranchInfoFromDB reads it.
        /// </summary>
        public string DbConnStr { get; set; }

        protected override void GetDataBaseNameList()
        {
            // Names are appended to whatever DataBaseNameList already holds; a null list leaves it
            // unchanged.
            var list = GetDataBaseNameListBase();
            if (list != null)
                list.ForEach(n =>
                {
                    this.DataBaseSetViewModel.DataBaseNameList.Add(n.Name);
                });
        }
        protected override void CreateYuShangAdmin()
        {
            try
            {
                var request = new BindManageInfoForErpStartUpRequest()
                {
                    CustId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode,
                    sig="",
                };
                new BindManageInfoForErpStartUpRemote().GetBindManageInfoForErpStartUp(request);
                var bm = BusinessFactory.CreateBusinessBoss();
                // ClientCode must parse as Int32; a non-numeric code throws FormatException, which
                // the catch rethrows unchanged.
                var result = bm.GetManageInfo1(new Model.Data.Boss.ManageInput() { 
                   CustId=Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode)
                });
                // Without code "0000", data and a non-blank password, the method ends without
                // calling the update service.
                if (result.code == "0000" && result.data != null && !string.IsNullOrWhiteSpace(result.data.Password))
                {

                    var manageSite = ConfigurationManager.AppSettings["ManageSite"];
                    string strManageSite = String.Format("{0}{1}", manageSite, "/account/login?returnurl=/AccountManage/AccountManage");

                    // E.g. user number 12 and password abc give the plain text "12_km_abc".
                    string msg = result?.data?.UserNo + "_km_" + result?.data?.Password;
                    string encryptKey = GetString("PwdEncryptKey", "km");
                    var entryMsg = EncryptHelper2.Encrypt(msg, encryptKey);

                    string strEntryURL = string.Format(strManageSite + "&p=" + entryMsg);

                    var configHelper = SystemSetConfigHelper.Current;

                    var serviceRemote = new PosTWsSeverinfoRemote();
                    // The encrypted token is what gets sent, not the assembled URL.
                    serviceRemote.Update(entryMsg, "02");
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            // Only a missing setting falls back; an empty value is returned as is.
            return value ?? defaultValue;
        }
        protected override void SaveConfigFile()
        {
            SystemSetHelper.Create(this.ProductCode, this.ProductCodeExt, this.DataBaseSetViewModel, this.ShopInfoConfigViewModel).SaveInConfigFile();
        }

        protected override void GetBranchExtInfoFromCustmoer()
        {

        }

        protected override CustBranchInfo GetBranchInfoFromYunShang()
        {
            ShopInfoConfigViewModel.ProductCode = this.ProductCode;

            BaseAppConfigHelper.Current.Load();
            // E.g. server S, login sa, password p and database D give "Data Source=S;User
            // ID=sa;Password=p; Initial Catalog=D".
            this.DbConnStr = string.Format("Data Source={0};User ID={1};Password={2}; Initial Catalog={3}",
                               this.DataBaseSetViewModel.ServiceName,
                               this.DataBaseSetViewModel.LoginName,
                               this.DataBaseSetViewModel.LoginPass,
                               this.DataBaseSetViewModel.DataBaseName
                              );

            return this.ShopInfoConfigViewModel.GetBranchInfoFromYunShang(DbConnStr);
        }

        protected override void GetBranchInfoFromDB()
        {
            this.ShopInfoConfigViewModel.GetConfigInfoFromDb(DbConnStr);
        }

        protected override void SetShopInfoConfigViewModelFromYsnShang(CustBranchInfo custBranchInfo)
        {
            this.ShopInfoConfigViewModel.SetConfigByNotConfigExistsSet(custBranchInfo);
        }
    }
}
