/*
 * Validates a shopping-bag item and builds a bagsiteminfo from the entered fields plus the current
 * shop and client codes. It then saves the item inside the wait circle's BeginExecute. Save is
 * virtual, so a subclass changes only where the item is written, while validation, building and
 * event raising stay shared. ConfirmEvent is raised only when Save returns true; a false result or
 * an exception shows an alert instead.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 扫码购购物袋录入：填写购物袋商品(货号、自编码、名称、价格、规格、单位)，保存到云商(AddBagsiteminfoInYunShang)，
    /// 成功后ConfirmEvent让列表刷新
    /// </summary>
    public class GwdAddViewModel : BaseViewModel
    {
        protected IWaitCircle _waitCircle;

        public event Action CloseEvent;
        public event Action ConfirmEvent;

        public GwdAddViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        private string _itemNo;
        public string ItemNo
        {
            get { return _itemNo; }
            set { _itemNo = value; OnPropertyChanged("ItemNo"); }
        }

        private string _itemSubNo;
        public string ItemSubNo
        {
            get { return _itemSubNo; }
            set { _itemSubNo = value; OnPropertyChanged("ItemSubNo"); }
        }

        private string _itemName;
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; OnPropertyChanged("ItemName"); }
        }

        private string _itemPrice;
        public string ItemPrice
        {
            get { return _itemPrice; }
            set { _itemPrice = value; OnPropertyChanged("ItemPrice"); }
        }

        private string _itemSize;
        public string ItemSize
        {
            get { return _itemSize; }
            set { _itemSize = value; OnPropertyChanged("ItemSize"); }
        }

        private string _unitNo;
        public string UnitNo
        {
            get { return _unitNo; }
            set { _unitNo = value; OnPropertyChanged("UnitNo"); }
        }

        /// <summary>
        /// 保存购物袋，返回是否成功
        /// </summary>
        protected virtual bool Save(bagsiteminfo info)
        {
            // Success needs a non-null response, code "0000" and a true data flag; any other
            // combination returns false.
            var res = new ZzgConfigInfoRemote().AddBagsiteminfoInYunShang(info);
            return res != null && res.code == "0000" && res.data;
        }

        private void OnConfirmCommand(object par)
        {
            decimal price;
            // Both fields only have to contain non-whitespace; they are trimmed later, when the
            // record is built.
            if (string.IsNullOrWhiteSpace(ItemNo) || string.IsNullOrWhiteSpace(ItemName))
            {
                MsgAlertBox.Alert("提示", "请输入购物袋的货号和名称");
                return;
            }
            // The price must parse as a decimal and be zero or more: "1.5" and "0" pass, while
            // "-1" and "abc" are rejected.
            if (!decimal.TryParse(ItemPrice, out price) || price < 0)
            {
                MsgAlertBox.Alert("提示", "请输入正确的价格");
                return;
            }
            // Branch and customer are taken from the current system settings, not from the form;
            // ClientCode is converted to an int for CustId.
            var config = SystemSetConfigHelper.Current.SystemSetModel;
            // With no sub-number entered, the trimmed item number is reused; for example, ItemNo "
            // B01 " with an empty ItemSubNo gives "B01" for both. ItemSize and UnitNo are stored
            // untrimmed.
            var info = new bagsiteminfo()
            {
                ItemNo = ItemNo.Trim(),
                ItemSubNo = string.IsNullOrWhiteSpace(ItemSubNo) ? ItemNo.Trim() : ItemSubNo.Trim(),
                ItemName = ItemName.Trim(),
                Price = price,
                ItemSize = ItemSize,
                UnitNo = UnitNo,
                BranchNo = config.ShopInfo.ShopInfoSet.ShopCode,
                CustId = Convert.ToInt32(config.ShopInfo.ClientInfoSet.ClientCode)
            };
            // The record is fully built before BeginExecute, so the background action reads no
            // bound properties. With UcWaitCircle the action, and therefore ConfirmEvent, runs on
            // a thread-pool thread.
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // Dispatches to the overriding Save, so a subclass's storage path runs here.
                    if (!Save(info))
                    {
                        MsgAlertBox.Alert("提示", "保存购物袋失败!");
                        return;
                    }
                    if (ConfirmEvent != null)
                    {
                        ConfirmEvent();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and shown here, because the wait circle's own handler
                    // would only log them.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存购物袋异常!", ex);
                    MsgAlertBox.Alert("提示", "保存购物袋异常:" + ex.Message);
                }
            });
        }

        private void OnCloseCommand(object par)
        {
            if (CloseEvent != null)
            {
                CloseEvent();
            }
        }
    }
}
