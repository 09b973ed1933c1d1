/*
 * Holds the system settings in four sections: header, product, database and shop. Each constructor
 * creates its nested objects, so a freshly built model can be read down to any leaf without null
 * checks. Values loaded later may still replace these objects.
 */
using System;
using System.Collections.Generic;
using JalvaRen.Middleware.Model.Data.UI;

namespace JalvaRen.Middleware.Common.Imp.Model
{
    /// <summary>
    /// 系统设置配置文件(Config\SystemSetConfig.xml)的内容：头部校验、产品、数据库、门店
    /// </summary>
    [Serializable]
    public class SystemSetConfigModel
    {
        /// <summary>
        /// All four sections are created here because callers read straight through them, as in
        /// SystemSetModel.Product.Code when the data-access factories choose a database. A null
        /// section would throw there.
        /// </summary>
        public SystemSetConfigModel()
        {
            Header = new SystemSetHeader();
            Product = new SystemSetProduct();
            DataBase = new SystemSetDataBase();
            ShopInfo = new SystemSetShopInfo();
        }

        public SystemSetHeader Header { get; set; }

        public SystemSetProduct Product { get; set; }

        public SystemSetDataBase DataBase { get; set; }

        public SystemSetShopInfo ShopInfo { get; set; }
    }

    /// <summary>
    /// 头部：产品、数据库、门店三节的校验串
    /// </summary>
    [Serializable]
    public class SystemSetHeader
    {
        public string ValidationCode { get; set; }
    }

    /// <summary>
    /// 所选产品
    /// </summary>
    [Serializable]
    public class SystemSetProduct
    {
        /// <summary>
        /// The factories compare this as a string, so "15" and 15 are not interchangeable; the code
        /// must be stored as text.
        /// </summary>
        public string Code { get; set; }

        public string CodeExt { get; set; }
    }

    /// <summary>
    /// 数据库连接设置；LoginPass为加密后的密码
    /// </summary>
    [Serializable]
    public class SystemSetDataBase
    {
        public SystemSetDataBase()
        {
            // The list starts empty rather than null, so callers can add to it or enumerate it
            // without a null check.
            DataBaseNameItemList = new List<string>();
        }

        public string ServiceName { get; set; }

        public SystemSetDataBaseLoginType LoginType { get; set; }

        public string LoginName { get; set; }

        public string LoginPass { get; set; }

        public string DataBaseName { get; set; }

        public List<string> DataBaseNameItemList { get; set; }
    }

    /// <summary>
    /// 门店设置：客户、门店、开通的应用
    /// </summary>
    [Serializable]
    public class SystemSetShopInfo
    {
        /// <summary>
        /// The three sub-settings are created up front, as the top-level sections are, so
        /// ShopInfo.ShopInfoSet.ShopCode can be read on a new model.
        /// </summary>
        public SystemSetShopInfo()
        {
            ClientInfoSet = new SystemSetClientInfo();
            ShopInfoSet = new SystemSetShopInfoItem();
            AppInfoSet = new SystemSetAppInfo();
        }

        /// <summary>
        /// ShopKey sits directly on the shop section, beside the three sub-objects rather than
        /// inside any of them.
        /// </summary>
        public string ShopKey { get; set; }

        public SystemSetClientInfo ClientInfoSet { get; set; }

        public SystemSetShopInfoItem ShopInfoSet { get; set; }

        public SystemSetAppInfo AppInfoSet { get; set; }
    }

    /// <summary>
    /// 客户信息
    /// </summary>
    [Serializable]
    public class SystemSetClientInfo
    {
        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string Contacter { get; set; }

        public string Mobile { get; set; }

        public string DealersNo { get; set; }

        public string DealersName { get; set; }

        public string Token { get; set; }
    }

    /// <summary>
    /// 门店信息；ShopType为"0"、"1"、"2"
    /// </summary>
    [Serializable]
    public class SystemSetShopInfoItem
    {
        public string ShopCode { get; set; }

        public string ShopName { get; set; }

        public string ShopType { get; set; }

        public string ShopMobile { get; set; }

        public string ShopAddress { get; set; }

        public string ShopDescription { get; set; }

        /// <summary>
        /// 1表示门店资料已同步到云端
        /// </summary>
        public int SynStatus { get; set; }
    }

    /// <summary>
    /// 开通的应用，"1"为开通
    /// </summary>
    [Serializable]
    public class SystemSetAppInfo
    {
        public string BoosApp { get; set; }

        public string ScreenApp { get; set; }

        public string SupplyApp { get; set; }

        public string DatacubeApp { get; set; }
    }
}
