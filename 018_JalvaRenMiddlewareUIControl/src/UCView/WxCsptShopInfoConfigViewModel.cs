/*
 * View model for a configuration page that lists customer groups as grid rows and opens a
 * shop-info dialog to add or edit them. SetConfig and a ShopInfoOnQuery event on the global
 * dispatcher both start the same query. The query runs inside the wait indicator, gets a serial
 * number for ProductCode, and fetches the group list. It keeps only groups that have both a
 * system-set part entry and a matching data-part record. When a dialog is confirmed, the form is
 * relayed as a ShopInfoPartUpdateFinish event.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UC;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class WxCsptShopInfoConfigViewModel : ConfigItemViewModel
    {
        /// <summary>
        /// Starts as an empty collection, so the grid has a list to bind to before the first query
        /// finishes.
        /// </summary>
        private ObservableCollection<DataPartGridModel> _dataPartGridList = new ObservableCollection<DataPartGridModel>();
        private IWaitCircle _waitCircle;
        private Visibility _newBtnVis;
        private Visibility _groupListVis;
        private string _setConfigError = "";

        public ICommand AddGroupInfoCommand { get; set; }
        public ICommand QueryGroupInfoCommand { get; set; }
        public Visibility NewBtnVis
        {
            get
            {
                return _newBtnVis;
            }
            set
            {
                _newBtnVis = value;
                OnPropertyChanged("NewBtnVis");
            }
        }
        public Visibility GroupListVis
        {
            get
            {
                return _groupListVis;
            }
            set
            {
                _groupListVis = value;
                OnPropertyChanged("GroupListVis");
            }
        }
        public ObservableCollection<DataPartGridModel> DataPartGridList
        {
            get
            {
                return _dataPartGridList;
            }
            set
            {
                _dataPartGridList = value;
                OnPropertyChanged("DataPartGridList");
            }
        }
        /// <summary>
        /// Set to true when SetConfig fails. Nothing in this class resets it, and
        /// GetSetConfigErrorMsg returns the matching message.
        /// </summary>
        public bool IsSetConfigError { get; set; } = false;
        public String GetSetConfigErrorMsg()
        {
            return _setConfigError;
        }

        public WxCsptShopInfoConfigViewModel(IWaitCircle waitCircle)
        {
            AddGroupInfoCommand = new SimpleCommand(OnAddGroupInfoCommand);
            QueryGroupInfoCommand = new SimpleCommand(OnQueryGroupInfoCommand);
            GroupListVis = Visibility.Collapsed;
            _waitCircle = waitCircle;

            EventTurnMethod eventTurnMethodShopInfo = new EventTurnMethod(
                new Action(ShopInfoOnQuery), null, true);
            // Registers ShopInfoOnQuery under the SystemTurnIdHelper.ShopInfoOnQuery id, so an
            // outside dispatch of that id refreshes this list.
            GoalSingleEventDispatcher.EventDispatcher.RegistEvent(new List<EventDispatchItem>()
            {
                new EventDispatchItem(SystemTurnIdHelper.ShopInfoOnQuery,new List<EventTurnMethod>()
                {
                    eventTurnMethodShopInfo
                })
            });
        }

        private void ShopInfoOnQuery()
        {
            // Invoke starts the query on the UI thread, whichever thread the dispatcher event
            // arrived on.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                OnQueryGroupInfoCommand(null);
            }));
        }

        public override void SetConfig()
        {
            // SetConfig hides the new button, shows the list and starts the query. Errors inside
            // the wait-indicator body are caught by the query itself. Only exceptions escaping
            // OnQueryGroupInfoCommand directly reach this catch and set the error state.
            try
            {
                NewBtnVis = Visibility.Collapsed;
                GroupListVis = Visibility.Visible;
                OnQueryGroupInfoCommand(null);
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "WxCspt-设置配置异常", ex);
                _setConfigError = ex.Message;
                IsSetConfigError = true;
            }
        }

        private void OnAddGroupInfoCommand(object par)
        {
            var waitForm = new AddNewShopInfoForm(_waitCircle);
            waitForm.ConfirmEvent += Form_ConfirmEvent;
            waitForm.SetProductCode(ProductCode);
            waitForm.Owner = Application.Current.MainWindow;
            // ShowDialog blocks until the dialog closes. The handler is then removed, so
            // Form_ConfirmEvent runs only while this dialog is open.
            waitForm.ShowDialog();
            waitForm.ConfirmEvent -= Form_ConfirmEvent;
        }

        private void OnQueryGroupInfoCommand(object par)
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // The serial number comes from ProductCode and is required by the group-list
                    // request that follows.
                    string seriaNumber = BusinessFactory.CreateBusinessBase().InsertUpdateSeriaNo(ProductCode);
                    KmmResult<List<custgroupinfo>> result = BusinessFactory.CreateBusinessPart().GetCustGroupList(seriaNumber);

                    // Any code other than "0000" skips the rebuild, so the previous rows stay and
                    // no message is shown.
                    if (result.code == "0000")
                    {
                        var partData = BusinessFactory.CreateBusinessPart().GetDataPartList();
                        // LoadPart refreshes SystemSetPartModel before the loop filters on it and
                        // reads client names from it.
                        SystemSetConfigHelper.Current.LoadPart();

                        List<DataPartGridModel> dataPartList = new List<DataPartGridModel>();

                        DataPartModel partDataItem = null;
                        foreach (var groupData in result.data)
                        {
                            // Groups with a null CustId are skipped. Every key lookup below uses
                            // CustId.ToString(), so 1001 must appear as "1001" in both the
                            // system-set dictionary and BOSSCustId.
                            if (groupData.CustId != null)
                            {
                                //当前用户下，没在系统设置中配置，界面不显示
                                if (!SystemSetConfigHelper.Current.SystemSetPartModel.ContainsKey(groupData.CustId.ToString()))
                                {
                                    continue;
                                }

                                // Takes the first part whose BOSSCustId matches. If a group is
                                // configured in system settings but has no matching part, it gets
                                // no row.
                                partDataItem = partData.Where(n => n.BOSSCustId == groupData.CustId.ToString()).FirstOrDefault();

                                if (partDataItem != null)
                                {
                                    dataPartList.Add(new DataPartGridModel()
                                    {
                                        ClientId = groupData.CustId.ToString(),
                                        ServerName = partDataItem.CustName,
                                        ClientName = SystemSetConfigHelper.Current.SystemSetPartModel[groupData.CustId.ToString()].ShopInfo.ClientInfoSet.ClientName,
                                        UpdateItemCommand = new SimpleCommand(OnUpdateItemCommand),
                                    });
                                }
                            }
                        }

                        // The collection is replaced rather than filled in place, so the setter
                        // raises DataPartGridList change notification for the grid.
                        DataPartGridList = new ObservableCollection<DataPartGridModel>(dataPartList);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "查询数据客户异常！", ex);
                    // Failures are logged and shown in an alert, and the existing rows are left as
                    // they were.
                    MsgAlertBox.Alert("异常", ex.Message);
                }
            });
        }

        private void OnUpdateItemCommand(object par)
        {
            // Each row's update command opens the same dialog with the same setup as the add
            // command.
            var waitForm = new AddNewShopInfoForm(_waitCircle);
            waitForm.ConfirmEvent += Form_ConfirmEvent;
            waitForm.SetProductCode(ProductCode);
            waitForm.Owner = Application.Current.MainWindow;
            waitForm.ShowDialog();
            waitForm.ConfirmEvent -= Form_ConfirmEvent;
        }

        private void Form_ConfirmEvent(AddNewShopInfoForm obj)
        {
            // Relays the confirmed form on the ShopInfoPartUpdateFinish id. This differs from the
            // ShopInfoOnQuery id, so this handler does not refresh the list itself.
            GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.ShopInfoPartUpdateFinish, obj);
        }
    }
}
