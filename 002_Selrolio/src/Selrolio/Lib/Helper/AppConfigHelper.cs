using System.Collections.Generic;
using System.Configuration;
using Selrolio.Model.Sys;

namespace Selrolio.Lib.Helper
{
    /// <summary>
    /// 程序设置：云端地址取自 app.config 的 appSettings，产品与备份设置取自 Config 目录下的文件
    /// </summary>
    public static class AppConfigHelper
    {
        public static string _baseUrl = GetString("BaseApiHost");
        public static string _baseJobUrl = GetString("BaseApiJobHost");
        public static string _LogUploadApiHost = GetString("LogUploadApiHost");
        /// <summary>
        /// 商户管理平台地址（主界面的链接）
        /// </summary>
        public static string _ManageHost = GetString("ManageHost");

        private static string _version;
        private static List<ErpItemSetModel> _erpItemSet;
        private static List<ErpDBTableBakAndRestoreModel> _erpDBTableBakSet;

        public static string GetString(string key)
        {
            var v = ConfigurationManager.AppSettings[key];
            return string.IsNullOrWhiteSpace(v) ? string.Empty : v.Trim().TrimEnd('/', '\\');
        }

        /// <summary>
        /// 当前程序版本
        /// </summary>
        public static string GetVersionInstrance()
        {
            if (_version == null)
            {
                _version = typeof(AppConfigHelper).Assembly.GetName().Version.ToString();
            }
            return _version;
        }

        /// <summary>
        /// 产品列表（Config\ErpItemSet.json）
        /// </summary>
        public static List<ErpItemSetModel> GetErpItemSetInstrance()
        {
            if (_erpItemSet == null)
            {
                _erpItemSet = JsonHelper.ToJsonT<List<ErpItemSetModel>>(FileHelper.ReadFile(FileHelper.GetCurrentPath("Config\\ErpItemSet.json"))) ?? new List<ErpItemSetModel>();
            }
            return _erpItemSet;
        }

        /// <summary>
        /// 按产品代码取产品设置
        /// </summary>
        public static ErpItemSetModel GetErpItemSet(string productCode)
        {
            return GetErpItemSetInstrance().Find(m => m.ProductCode == productCode);
        }

        /// <summary>
        /// 业务表备份还原设置（Config\ErpDBTableBakSet.json）
        /// </summary>
        public static List<ErpDBTableBakAndRestoreModel> GetErpDBTableBakSetInstrance()
        {
            if (_erpDBTableBakSet == null)
            {
                _erpDBTableBakSet = JsonHelper.ToJsonT<List<ErpDBTableBakAndRestoreModel>>(FileHelper.ReadFile(FileHelper.GetCurrentPath("Config\\ErpDBTableBakSet.json")));
            }
            return _erpDBTableBakSet;
        }
    }
}
