/*
 * Edits two reader settings of the current customer and branch in the local system config: a
 * client password under ClientPass, and a sector number from 1 to 16 under SectorCode. QueryData
 * clears both bound values, then reads them back and matches the stored sector text against a
 * fixed list. OnSaveCommand writes both, shows an alert, and calls QueryData so the view reflects
 * what was stored.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcNZzgReaderSetViewModel : BaseViewModel
    {
        #region 辅助变量

        /// <summary>
        /// Config keys passed, together with the customer id from ClientCode and the branch from
        /// ShopCode, to both the read and the write calls.
        /// </summary>
        private readonly string ClientPass_Id = "ClientPass";
        private readonly string SectorCode_Id = "SectorCode";

        private IWaitCircle _iWaitCircle;

        #endregion

        #region 属性绑定

        #region ClientPass
        /// <summary>
        /// Bound as plain text and passed to the save call as it is, null included.
        /// </summary>
        private string _clientPass;
        /// <summary>
        /// 客户端密码
        /// </summary>
        public string ClientPass
        {
            get
            {
                return _clientPass;
            }
            set
            {
                _clientPass = value;
                OnPropertyChanged("ClientPass");
            }
        }
        #endregion

        #region SectorList

        /// <summary>
        /// Filled once in the constructor. Stored sectors are matched against it by Value only.
        /// </summary>
        private ObservableCollection<SectorUiItem> _sectorList = new ObservableCollection<SectorUiItem>();

        /// <summary>
        /// 扇区
        /// </summary>
        public ObservableCollection<SectorUiItem> SectorList
        {
            get { return _sectorList; }
            set { _sectorList = value; OnPropertyChanged("SectorList"); }
        }
        #endregion

        #region SectorSelectedItem
        private SectorUiItem _sectorSelectedItem;

        /// <summary>
        /// 选中的扇区
        /// </summary>
        public SectorUiItem SectorSelectedItem
        {
            get { return _sectorSelectedItem; }
            set
            {
                _sectorSelectedItem = value;
                OnPropertyChanged("SectorSelectedItem");
            }
        }
        #endregion
        #endregion

        #region Command
        #region FlushCommand
        /// <summary>
        /// 刷新设置
        /// </summary>
        public ICommand FlushCommand { get; set; }
        #endregion

        #region SaveCommand

        /// <summary>
        /// 保存设置
        /// </summary>
        public ICommand SaveCommand { get; set; }
        #endregion
        #endregion



        public UcNZzgReaderSetViewModel(IWaitCircle waitCircle = null)
        {
            _iWaitCircle = waitCircle;

            FlushCommand = new SimpleCommand(OnFlushCommand);
            SaveCommand = new SimpleCommand(OnSaveCommand);

            // Builds sectors "1" through "16", with equal Name and Value. This runs before
            // QueryData so a stored sector can be matched and selected.
            for (int i = 1; i <= 16; i++)
            {
                SectorList.Add(new SectorUiItem() { Name = i.ToString(), Value = i.ToString() });
            }

            // QueryData uses the wait circle when one is given, and loads directly otherwise.
            QueryData();
        }



        #region 业务逻辑
        #region 事件

        /// <summary>
        /// 刷新设置
        /// </summary>
        /// <param name="paramer"></param>
        private void OnFlushCommand(object paramer)
        {
            QueryData();
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="paramer"></param>
        private void OnSaveCommand(object paramer)
        {
            _iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                    // ClientPass is saved before SectorCode inside one try. If the first write
                    // throws, the sector is not saved and no reload happens.
                    _iZzgConfigInfoRemote.SetSysConfigByIdInDb(null,ClientPass_Id, ClientPass,
                        Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);

                    // When no sector is selected, null is written as the SectorCode value.
                    _iZzgConfigInfoRemote.SetSysConfigByIdInDb(null,SectorCode_Id, SectorSelectedItem == null ? null : SectorSelectedItem.Value,
                        Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                    MsgAlertBox.Alert("提示", string.Format("保存成功！"));
                    // Reloading after the save shows the values as stored. QueryData first resets
                    // both fields.
                    QueryData();
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("保存异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存异常!", ex);
                }

            });
        }

        #endregion

        #region 数据库操作

        /// <summary>
        /// 查询配置项
        /// </summary>
        private void QueryData()
        {
            // Both values are cleared before loading. A key with no stored entry, or a failed
            // query, leaves the field empty rather than showing the previous value.
            ClientPass = null;
            SectorSelectedItem = null;

            Action load = () =>
            {
                try
                {
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                    ZzgSysConfigInfo clientpassconfigInfo = _iZzgConfigInfoRemote.GetSysConfigByIdFromDb(null,ClientPass_Id,
                                          Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                          SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                                          );

                    ZzgSysConfigInfo SectorconfigInfo = _iZzgConfigInfoRemote.GetSysConfigByIdFromDb(null,SectorCode_Id,
                                      Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                      SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                                      );

                    if (clientpassconfigInfo != null)
                    {
                        ClientPass = clientpassconfigInfo.Value;
                    }

                    if (SectorconfigInfo != null)
                    {
                        foreach (var item in SectorList)
                        {
                            // Compares strings exactly. A stored "7" selects the seventh item,
                            // while "07" or "17" matches nothing and leaves SectorSelectedItem
                            // null.
                            if (item.Value == SectorconfigInfo.Value)
                            {
                                SectorSelectedItem = item;
                                break;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("查询数据异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "查询数据异常!", ex);
                }

            };

            if (_iWaitCircle == null)
                load();
            else
                _iWaitCircle.BeginExecute(load);
        }

        #endregion
        #endregion
    }
}
