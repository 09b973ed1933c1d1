/*
 * Gathers startup settings from a database view model and a shop view model and writes them into
 * the shared SystemSetConfigHelper.Current.SystemSetModel. It then registers the customer branch
 * with the remote service and flushes the configuration. SaveInConfigFile drives the whole
 * sequence: product, database, client and shop fields are copied first. GetTokenAndClientCode then
 * posts the branch and customer data and returns the server's token and customer id, which
 * overwrite the client values just copied. A failed remote save throws before Flush, leaving the
 * in-memory model changed but unflushed.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Data.MsSql.InsertUpdate;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Linq;

namespace JalvaRen.Middleware.UI.Control.ErpStartUp
{
    /// <summary>
    /// Holds the inputs captured by Create; each step of SaveInConfigFile reads these properties
    /// rather than taking arguments from callers.
    /// </summary>
    public class SystemSetHelper
    {
        /// <summary>
        /// 	创建工厂实体类
        /// </summary>
        /// <param name="ProductCode">产品代码--ERP、WMS、POS等</param>
        /// <param name="ProductCodeExt">产品代码扩展编号</param>
        public static SystemSetHelper Create(string ProductCode, string ProductCodeExt, DataBaseSetViewModel DataBaseSetViewModel, ShopInfoConfigViewModel ShopInfoConfigViewModel)
        {
            // The properties are private, so outside callers can set them only through this
            // factory; none of the arguments are checked for null here.
            return new SystemSetHelper() { ProductCode = ProductCode, ProductCodeExt = ProductCodeExt, DataBaseSetViewModel = DataBaseSetViewModel, ShopInfoConfigViewModel = ShopInfoConfigViewModel };
        }
        /// <summary>
        /// 	产品代码--ERP、WMS、POS等
        /// </summary>
        private string ProductCode { get; set; }
        /// <summary>
        /// 	产品代码扩展编号
        /// </summary>
        private string ProductCodeExt { get; set; }

        ///数据库mode
        private DataBaseSetViewModel DataBaseSetViewModel { get; set; }
        private ShopInfoConfigViewModel ShopInfoConfigViewModel { get; set; }

        /// <summary>
        /// 	保存到配置文件
        /// </summary>
        public bool SaveInConfigFile()
        {
            SetProductCode(ProductCode, ProductCodeExt);
            SetDBInfo(DataBaseSetViewModel);
            SetClientInfo(ShopInfoConfigViewModel);
            SetShopInfo(ShopInfoConfigViewModel);
            string Token;
            int CustId;
            // The client token and code written by SetClientInfo are replaced on the next line by
            // the values the server returned.
            GetTokenAndClientCode(out Token, out CustId);
            SetCustIdAndTokenInfo(Token, CustId);
            // The return value is the result of Flush alone; UpdateDb runs whatever Flush returns.
            var result = SystemSetConfigHelper.Current.Flush();
            UpdateDb(ProductCode, CustId);
            return result;
        }

        /// <summary>
        /// Builds the branch and customer record from the shop view model, sends it through
        /// SetCustBranchInfo and hands back the server's token and customer id. It throws if the
        /// reply is not a success.
        /// </summary>
        private void GetTokenAndClientCode(out string Token, out int CustId)
        {
            Token = "";
            CustId = 0;
            var custInfo = new CustBranchInfo()
            {
                BranchInfo = new BranchInfo()
                {
                    BranchId = ShopInfoConfigViewModel.ShopCode,
                    BranchName = ShopInfoConfigViewModel.ShopName,
                    BranchType = ShopInfoConfigViewModel.CurShopType,
                    ContactPhone = ShopInfoConfigViewModel.ShopMobile,
                    BranchAddress = ShopInfoConfigViewModel.ShopAddress ?? "",
                    SerialNo = ShopInfoConfigViewModel.SerialNo,
                    BranchDescription = ShopInfoConfigViewModel.ShopDescription
                },
                CustInfo = new CustInfo()
                {
                    OrganNo = ShopInfoConfigViewModel.DealersNo,
                    CustName = ShopInfoConfigViewModel.ClientName,
                    Contact = ShopInfoConfigViewModel.Contacter,
                    ContactPhone = ShopInfoConfigViewModel.Mobile,
                    ProductId = ProductCode,
                    ProductIdExt = ProductCodeExt
                }
            };
            // A null ClientCode converts to 0, while non-numeric text throws a FormatException
            // before any remote call is made.
            custInfo.BranchInfo.CustId = Convert.ToInt32(ShopInfoConfigViewModel.ClientCode);
            custInfo.CustInfo.CustId = custInfo.BranchInfo.CustId;
            custInfo.CustInfo.Token = ShopInfoConfigViewModel.Token;
            KmmResult<SetCustBranchInfoRes> res;
            try
            {

                var BMapLocationModel = BusinessFactory.CreateBusinessBaiduMap().GetMapLocation();
                // Location fields are filled only when the map lookup reports status "0";
                // otherwise they stay unset and the save continues.
                if (BMapLocationModel.status == "0")
                {
                    custInfo.BranchInfo.Longitude = BMapLocationModel.content.point.x;
                    custInfo.BranchInfo.Latitude = BMapLocationModel.content.point.y;
                    custInfo.BranchInfo.City = BMapLocationModel.content.address_detail.city;
                    custInfo.BranchInfo.Province = BMapLocationModel.content.address_detail.province;
                }
            }
            catch (Exception ex)
            {
                // A lookup failure is logged and swallowed, so missing location never blocks
                // registration.
                LogWriter.Current.WriteEx(AllowLogType.Error, ("获取百度地图位置异常!"), ex);
            }
            // With no dealer number entered, the organisation number is looked up from the product
            // code, and the branch then copies the same value.
            if (string.IsNullOrWhiteSpace(custInfo.CustInfo.OrganNo))
            {
                custInfo.CustInfo.OrganNo = BusinessFactory.CreateBusinessBase().GetOrganInfoByProductCode(custInfo.CustInfo.ProductId, null);
            }
            custInfo.BranchInfo.OrganNo = custInfo.CustInfo.OrganNo;
            custInfo.BranchInfo.SynStatus = 1;
            // The token is cleared only while the debug log serialises the record, so it does not
            // appear in the log. It is restored before the record is sent.
            var custToken = custInfo.CustInfo.Token;
            custInfo.CustInfo.Token = null;
            LogWriter.Current.WriteObject<CustBranchInfo>(AllowLogType.Debug, "客户保存信息", custInfo);
            custInfo.CustInfo.Token = custToken;

            res = BusinessFactory.CreateBusinessBoss().SetCustBranchInfo(custInfo);
            // Success needs code "0000" and ResVal true. For example, a reply with CustId 1024
            // sets CustId to 1024, which SetCustIdAndTokenInfo stores as "1024".
            if (res.code == "0000" && res.data.ResVal && res.data.ResVal)
            {
                Token = res.data.Token;
                CustId = res.data.CustId;
                return;
            }
            // This exception propagates out of SaveInConfigFile, so neither Flush nor UpdateDb
            // runs.
            throw new Exception("保存远程服务器失败!");
        }
        /// <summary>
        ///	 设置产品代码
        /// </summary>
        private void SetProductCode(string productCode, string productCodeExt)
        {
            SystemSetConfigHelper.Current.SystemSetModel.Product.Code = productCode;
            SystemSetConfigHelper.Current.SystemSetModel.Product.CodeExt = productCodeExt;
        }
        /// <summary>
        /// 	设置数据库连接属性
        /// </summary>
        private void SetDBInfo(DataBaseSetViewModel DataBaseSetViewModel)
        {
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseName = DataBaseSetViewModel.DataBaseName;
            // ToList makes a new list, so later edits to the view model's list do not reach the
            // stored settings.
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.DataBaseNameItemList = DataBaseSetViewModel.DataBaseNameList.ToList<string>();
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginName = DataBaseSetViewModel.LoginName;
            // The password is stored only after passing through DEncrypt.Encrypt with the cached
            // LoginPassKey.
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginPass = DEncrypt.Encrypt(DataBaseSetViewModel.LoginPass, SystemCacheHelper.Current.LoginPassKey);
            // When neither option is checked, the previously stored LoginType is left unchanged.
            if (DataBaseSetViewModel.IsWinSqlChecked)
                SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType = SystemSetDataBaseLoginType.Window;
            else if (DataBaseSetViewModel.IsAccountSqlChecked)
                SystemSetConfigHelper.Current.SystemSetModel.DataBase.LoginType = SystemSetDataBaseLoginType.Sql;
            SystemSetConfigHelper.Current.SystemSetModel.DataBase.ServiceName = DataBaseSetViewModel.ServiceName;
        }
        private void SetShopInfo(ShopInfoConfigViewModel ShopInfoConfigViewModel)
        {
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode = ShopInfoConfigViewModel.ShopCode;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopMobile = ShopInfoConfigViewModel.ShopMobile;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopName = ShopInfoConfigViewModel.ShopName;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType = ShopInfoConfigViewModel.CurShopType;
            // The address is stored as given and may be null, whereas the remote record
            // substitutes an empty string.
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopAddress = ShopInfoConfigViewModel.ShopAddress;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopDescription = ShopInfoConfigViewModel.ShopDescription;
        }
        private void SetClientInfo(ShopInfoConfigViewModel ShopInfoConfigViewModel)
        {
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode = ShopInfoConfigViewModel.ClientCode;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientName = ShopInfoConfigViewModel.ClientName;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Contacter = ShopInfoConfigViewModel.Contacter;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersNo = ShopInfoConfigViewModel.DealersNo;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.DealersName = ShopInfoConfigViewModel.DealersName;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Mobile = ShopInfoConfigViewModel.Mobile;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token = ShopInfoConfigViewModel.Token;
        }
        private void SetCustIdAndTokenInfo(string token, int custId)
        {
            // The server's custId is kept as text in ClientCode, replacing the code typed into the
            // view model.
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.Token = token;
            SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode = custId.ToString();
        }
        private void UpdateDb(string productCode, int custId)
        {
            try
            {
                // Any failure here is written to the debug log and swallowed, so it never changes
                // SaveInConfigFile's result.
                AbsDBUpdate.Create(productCode).InsertUpdateCustNo(custId, null);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteText(AllowLogType.Debug, "PDA:NormalFinishShopInfo:", ("InsertUpdateCustNoByConfig: " + ",Message:" + ex.Message + ",StackTrace:" + ex.StackTrace));
            }
        }
    }
}
