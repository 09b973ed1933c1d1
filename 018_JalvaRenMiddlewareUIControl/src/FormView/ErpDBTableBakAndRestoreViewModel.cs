/*
 * Builds the row list for the ERP table backup and restore window. The constructor reads the JSON
 * config, takes the first entry whose ProductCode contains the given code, and wraps each table
 * name in a row for binding. OperBtnVisibility starts collapsed and changes only when set from
 * outside.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Job.Imp;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// ERP表备份还原窗口：按产品从XML\ErpDBTableBakAndRestore.json列出要下载并导入的表(每表一行)；
    /// 下载/导入按钮在云商后台管理员验证通过后才显示(OperBtnVisibility)
    /// </summary>
    public class ErpDBTableBakAndRestoreViewModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;
        private string _productCode;

        public ErpDBTableBakAndRestoreViewModel(IWaitCircle waitCircle, string productCode)
        {
            _waitCircle = waitCircle;
            _productCode = productCode;
            // The code is matched as ",code,", so entries need leading and trailing commas:
            // ",12,15," matches "15", but "12,15" does not. With no match or a null config,
            // DBJsonList stays an empty list.
            var config = ErpDBTableBakAndRestoreConfigJson.CreateInstrance()?.Where(x => x.ProductCode.Contains("," + _productCode + ",")).FirstOrDefault();
            if (config != null && config.Tables != null)
            {
                DBJsonList = config.Tables.Select(n => new ErpDBTableBakAndRestoreConfigRow() { DBTable = n }).ToList();
            }
        }

        private List<ErpDBTableBakAndRestoreConfigRow> _dbJsonList = new List<ErpDBTableBakAndRestoreConfigRow>();
        /// <summary>
        /// 配置的表行
        /// </summary>
        public List<ErpDBTableBakAndRestoreConfigRow> DBJsonList
        {
            get { return _dbJsonList; }
            set { _dbJsonList = value; OnPropertyChanged("DBJsonList"); }
        }

        private Visibility _operBtnVisibility = Visibility.Collapsed;
        public Visibility OperBtnVisibility
        {
            get { return _operBtnVisibility; }
            set { _operBtnVisibility = value; OnPropertyChanged("OperBtnVisibility"); }
        }
    }
}
