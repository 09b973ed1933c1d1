/*
 * Shows the users bound to one supplier under one customer. The constructor stores both ids and
 * loads the list at once, and QueryCommand reloads it. Loading fetches the customer's list from
 * the cloud supply service, keeps the entries whose UserNo equals the supplier number, and
 * replaces BindingList on the UI thread. Unbinding asks for confirmation, sends the customer, the
 * supplier and the current shop code, and reloads the list after success.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 供应商的微信绑定列表：列出客户下绑定到该供应商的用户(GetSupplyListByCust)，可逐个解绑(UnBingingAuthorBySupply)
    /// </summary>
    public class CloudSupplyBindingistFormViewModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;
        private int _custId;
        private string _supNo;

        public CloudSupplyBindingistFormViewModel(IWaitCircle waitCircle, int custId, string supNo)
        {
            _waitCircle = waitCircle;
            _custId = custId;
            _supNo = supNo;
            UnBindingCommand = new SimpleCommand(OnUnBindingCommand);
            QueryCommand = new SimpleCommand(n => OnQuery());
            // Loading begins in the constructor, so the wait indicator must already be usable when
            // the view model is created.
            OnQuery();
        }

        public ICommand UnBindingCommand { get; set; }

        public ICommand QueryCommand { get; set; }

        private ObservableCollection<userinfo> _bindingList = new ObservableCollection<userinfo>();
        public ObservableCollection<userinfo> BindingList
        {
            get { return _bindingList; }
            set { _bindingList = value; OnPropertyChanged("BindingList"); }
        }

        private void OnQuery()
        {
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    var res = BusinessFactory.CreateCloudSupply().GetSupplyListByCust(_custId, "1");
                    if (res.code != "0000")
                    {
                        MsgAlertBox.Alert("提示", "获取绑定列表失败:" + res.msg);
                        return;
                    }
                    // A null data list is treated as empty, so the view shows no rows; entries are
                    // matched by an exact, case-sensitive comparison of UserNo with the supplier
                    // number.
                    var list = (res.data ?? new System.Collections.Generic.List<userinfo>()).Where(n => n.UserNo == _supNo).ToList();
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // A new collection replaces the old one rather than being edited, and the
                        // setter's change notification lets the bound list pick it up.
                        BindingList = new ObservableCollection<userinfo>(list);
                    }));
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "获取绑定列表异常!", ex);
                    MsgAlertBox.Alert("提示", string.Format("获取绑定列表异常,ex:{0}", ex.Message));
                }
            });
        }

        /// <summary>
        /// The command parameter is not read; unbinding always uses this model's supplier number,
        /// not a selected row.
        /// </summary>
        private void OnUnBindingCommand(object par)
        {
            if (!MsgAlertBox.Confirm("提示", "确定要解绑吗?"))
            {
                return;
            }
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // The shop code is taken from the local configuration as it stands at the time
                    // of unbinding.
                    string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                    var res = BusinessFactory.CreateCloudSupply().UnBingingAuthorBySupply(_custId, _supNo, "2", shopCode);
                    if (res.code == "0000")
                    {
                        MsgAlertBox.Alert("提示", "解绑成功!");
                        // The list is reloaded only after a "0000" reply; on failure the rows
                        // shown stay as they were.
                        OnQuery();
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", "解绑失败:" + res.msg);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "解绑异常!", ex);
                    MsgAlertBox.Alert("提示", string.Format("解绑异常,ex:{0}", ex.Message));
                }
            });
        }
    }
}
