/*
 * Reads and saves which VIP type is configured for the current client and shop through a remote
 * config service, and offers the VIP list for picking one. Construction runs Init, which asks the
 * service for the saved type number and, if one comes back, loads the full VIP list and selects
 * the entry whose TypeNo matches it. Opening the drop-down reloads the list, the flush command
 * reruns Init, and the save command sends the selected TypeNo back to the service. Remote calls
 * run inside the wait circle's BeginExecute callback, and every change to the bound list or
 * selection goes through Application.Current.Dispatcher.Invoke.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcPdaZzgHySetViewModel : BaseViewModel
    {
        #region field and init
        /// <summary>
        /// Injected wait indicator; Init, LoadVipInfoList and OnSaveCommand each pass their work to
        /// its BeginExecute.
        /// </summary>
        private JalvaRen.Middleware.Common.Component.SupportComponet.Imp.IWaitCircle _iWaitCircle;

        public UcPdaZzgHySetViewModel(Common.Component.SupportComponet.Imp.IWaitCircle iWaitCircle)
        {
            _iWaitCircle = iWaitCircle;

            FlushCommand = new SimpleCommand(OnFlushCommand);
            SaveCommand = new SimpleCommand(OnSaveCommand);
            // Runs after both commands are assigned, so the first remote lookup starts as soon as
            // the view model exists.
            this.Init();
        }
        #endregion

        #region 属性
        private bool _isVipDropDownOpen;
        /// <summary>
        /// VIP下拉框状态
        /// </summary>
        public bool IsVipDropDownOpen
        {
            get { return _isVipDropDownOpen; }
            set
            {
                // Only opening (true) reloads; closing just records the state. Clear empties the
                // bound list right away, and LoadVipInfoList later swaps in a new collection
                // instance rather than refilling this one.
                _isVipDropDownOpen = value; OnPropertyChanged("IsVipDropDownOpen");
                if (value)
                {
                    VipInfoList.Clear();
                    LoadVipInfoList();
                }
            }
        }

        private VipGetUiModel _vipInfoSelectedItem;
        /// <summary>
        /// 选中的VIP信息
        /// </summary>
        public VipGetUiModel VipInfoSelectedItem
        {
            get { return _vipInfoSelectedItem; }
            set { _vipInfoSelectedItem = value; OnPropertyChanged("VipInfoSelectedItem"); }
        }

        private ObservableCollection<VipGetUiModel> _vipInfoList = new ObservableCollection<VipGetUiModel>();
        /// <summary>
        /// VIP列表
        /// </summary>
        public ObservableCollection<VipGetUiModel> VipInfoList
        {
            get { return _vipInfoList; }
            // Loads publish results by replacing the whole collection here, so the change
            // notification makes bindings pick up the new instance.
            set { _vipInfoList = value; OnPropertyChanged("VipInfoList"); }
        }

        public ICommand FlushCommand { get; set; }
        public ICommand SaveCommand { get; set; }
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            this._iWaitCircle.BeginExecute(() =>
            {
                ZzgConfigInfoRemote zzgConfigInfoRemote = new ZzgConfigInfoRemote();
                try
                {
                    // CustId comes from the configured client code through Convert.ToInt32, so a
                    // value that cannot be converted throws and ends in the catch below, as a
                    // failed remote call does.
                    var vipInfoTempRes = zzgConfigInfoRemote.GetVipConfigFromYunShang(new SaveVipConfigRequest()
                    {
                        CustId = Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        BranchNo = Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                    });
                    // "0000" is treated as success, and data then holds the saved VIP TypeNo. An
                    // empty data value leaves the list and selection untouched and shows no alert.
                    if (vipInfoTempRes.code == "0000")
                    {
                        if (!string.IsNullOrEmpty(vipInfoTempRes.data))
                        {
                            var vipRes = BusinessFactory.CreateBusinessBase().GetVipGetList();
                            Application.Current.Dispatcher.Invoke((Action)(() =>
                            {
                                VipInfoList = new ObservableCollection<VipGetUiModel>(vipRes);
                                foreach (var item in VipInfoList)
                                {
                                    // Compares every item without breaking, so if two items share
                                    // the saved TypeNo the last one wins; with no match the
                                    // previous selection stays.
                                    if(item.TypeNo==vipInfoTempRes.data)
                                    {
                                        VipInfoSelectedItem = item;
                                    }
                                }
                            }));
                        }
                    }
                    else
                        MsgAlertBox.Alert("提示", string.Format("刷新VIP信息信息失败!"));
                }
                catch (Exception ex)
                {
                    // Any failure in the lookup, conversion or list load ends here with an alert
                    // and an error log, leaving the list and selection as they were.
                    MsgAlertBox.Alert("提示", string.Format("刷新VIP信息异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新VIP信息异常!", ex);
                }
            });
        }

        /// <summary>
        /// 加载VIP列表
        /// </summary>
        private void LoadVipInfoList()
        {
            this._iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    var vipRes = BusinessFactory.CreateBusinessBase().GetVipGetList();
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        // Only the list is replaced; the current selection is not matched again
                        // against the new items.
                        VipInfoList = new ObservableCollection<VipGetUiModel>(vipRes);
                    }));
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载会员列表信息异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载会员列表信息异常!", ex);
                }
            });
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="paramer"></param>
        private void OnFlushCommand(object paramer) => Init();

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="paramer"></param>
        private void OnSaveCommand(object paramer)
        {
            this._iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    // Shop identifiers are read from the system settings before the UI-thread
                    // step; a client code that cannot be converted throws here and skips the save.
                    int clientCode = Convert.ToInt32(Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                    string shopCode = Common.Imp.Sys.SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    string vipNo = null;
                    bool isNotice = false;
                    // The selection is read on the dispatcher thread. Because Invoke waits for the
                    // delegate to finish, vipNo and isNotice are already set when the check below
                    // runs. Example: no selection gives isNotice = true and an alert, with no
                    // request sent.
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        StringBuilder notice = new StringBuilder();
                        if (VipInfoSelectedItem == null)
                        {
                            notice.Append(string.Format("VIP配置信息不能为空!"));
                            isNotice = true;
                        }
                        else
                        {
                            vipNo = VipInfoSelectedItem.TypeNo;
                        }
                        if (isNotice) MsgAlertBox.Alert("提示", notice.ToString());
                    }));
                    // Stops before any remote call when validation failed; the alert was already
                    // shown inside the dispatcher delegate.
                    if (isNotice) return;
                    ZzgConfigInfoRemote zzgConfigInfoRemote = new ZzgConfigInfoRemote();
                    var result = zzgConfigInfoRemote.SaveVipConfigFromYunShang(new SaveVipConfigRequest()
                    {
                        CustId = clientCode,
                        BranchNo = shopCode,
                        VipNo = vipNo
                    });
                    // Only "0000" counts as saved; any other code gets a generic failure alert
                    // without the returned details.
                    if (result.code == "0000")
                        MsgAlertBox.Alert("提示", "保存成功!");
                    else
                        MsgAlertBox.Alert("提示", string.Format("保存VIP配置信息异常!"));
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("保存异常,ex:{0}", ex.Message));
                    // Exceptions from reading the settings, the dispatcher step or the remote save
                    // are shown with their message and logged.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存扫码购异常!", ex);
                }
            });
        }
    }
}
