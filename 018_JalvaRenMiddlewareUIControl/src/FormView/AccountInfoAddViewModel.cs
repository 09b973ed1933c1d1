/*
 * Collects an account's fields, validates them, converts them to an accountinfo and saves it
 * inside an action run by the wait indicator. The result is wrapped in an AccountInfoAddResModel
 * and passed to ConfirmEvent whether or not the save succeeded. Success also dispatches
 * FinishTurnId; failure shows the message. Save and FinishTurnId are virtual, so a subclass can
 * send the same data to a different call and event while reusing the validation and conversion.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UCBuss;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 新增应用账户：填写手机号、姓名、职位、有效期与是否管理员，保存到云端(ClientSync/AddAccountInfo)，
    /// 成功后发出AccountInfoAddFinish让授权设置页刷新
    /// </summary>
    public class AccountInfoAddViewModel : BaseViewModel
    {
        protected IWaitCircle _waitCircle;
        protected Window _owner;

        public event Action CloseEvent;
        public event Action<AccountInfoAddResModel> ConfirmEvent;

        public AccountInfoAddViewModel(IWaitCircle waitCircle, Window owner, string custId = null)
        {
            _waitCircle = waitCircle;
            _owner = owner;
            CustId = custId;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        public string CustId { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays 0 unless a caller assigns it; it is copied into
        /// the saved record as is.
        /// </summary>
        public int AccountId { get; set; }

        private string _mobile;
        public string Mobile
        {
            get { return _mobile; }
            set { _mobile = value; OnPropertyChanged("Mobile"); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        private string _position;
        public string Position
        {
            get { return _position; }
            set { _position = value; OnPropertyChanged("Position"); }
        }

        private DateTime? _firstUseTime;
        public DateTime? FirstUseTime
        {
            get { return _firstUseTime; }
            set { _firstUseTime = value; OnPropertyChanged("FirstUseTime"); }
        }

        private DateTime? _lastUseTime;
        public DateTime? LastUseTime
        {
            get { return _lastUseTime; }
            set { _lastUseTime = value; OnPropertyChanged("LastUseTime"); }
        }

        private DateTime? _validTerm;
        public DateTime? ValidTerm
        {
            get { return _validTerm; }
            set { _validTerm = value; OnPropertyChanged("ValidTerm"); }
        }

        private bool _isAdminChecked;
        public bool IsAdminChecked
        {
            get { return _isAdminChecked; }
            set { _isAdminChecked = value; OnPropertyChanged("IsAdminChecked"); }
        }

        /// <summary>
        /// Starts true, so the non-admin option is selected by default; ToAccountInfo reads only
        /// IsAdminChecked.
        /// </summary>
        private bool _notAdminChecked = true;
        public bool NotAdminChecked
        {
            get { return _notAdminChecked; }
            set { _notAdminChecked = value; OnPropertyChanged("NotAdminChecked"); }
        }

        /// <summary>
        /// 保存到云端
        /// </summary>
        protected virtual KmmResult<UpdateRes> Save(accountinfo account)
        {
            return BusinessFactory.CreateBusinessBoss().AddAccountInfo(account);
        }

        /// <summary>
        /// 保存成功后发出的事件
        /// </summary>
        protected virtual string FinishTurnId { get { return SystemTurnIdHelper.AccountInfoAddFinish; } }

        /// <summary>
        /// Returns the first failing message in the order mobile, name, customer, or null when
        /// every check passes; OnConfirmCommand calls it before any network work.
        /// </summary>
        protected string CheckInput()
        {
            // The pattern needs one or more leading 1s followed by exactly ten digits.
            // "13800138000" passes (one 1 plus ten digits), while "1380013800" (a 1 plus nine
            // digits) and "23800138000" fail.
            if (string.IsNullOrWhiteSpace(Mobile) || !Regex.IsMatch(Mobile, "^[1]+\\d{10}$"))
            {
                return "手机号码格式不正确!";
            }
            if (string.IsNullOrWhiteSpace(Name))
            {
                return "姓名不能为空!";
            }
            if (string.IsNullOrWhiteSpace(CustId))
            {
                return "请先选择客户!";
            }
            return null;
        }

        protected accountinfo ToAccountInfo()
        {
            // CustId is only checked for being non-blank, so a value that is not an integer
            // becomes 0 here instead of throwing.
            int custId = 0;
            int.TryParse(CustId, out custId);
            // Every record built here gets AllShop as its grant type; the update subclass
            // overwrites it in Save.
            return new accountinfo()
            {
                AccountId = AccountId,
                CustId = custId,
                Mobile = Mobile,
                Name = Name,
                Position = Position,
                FirstUseTime = FirstUseTime,
                LastUseTime = LastUseTime,
                ValidTerm = ValidTerm,
                GrantType = AccountGrantType.AllShop,
                IsAdmin = IsAdminChecked ? AccountAdminType.IsAdmin : AccountAdminType.NotAdmin
            };
        }

        private void OnConfirmCommand(object par)
        {
            string error = CheckInput();
            if (error != null)
            {
                MsgAlertBox.Alert("提示", error);
                return;
            }
            var account = ToAccountInfo();
            // The account object is built beforehand from the bound properties; only saving,
            // dispatching and reporting run inside the wait indicator's action.
            _waitCircle.BeginExecute(() =>
            {
                var resModel = new AccountInfoAddResModel();
                try
                {
                    var result = Save(account);
                    // Success needs both code "0000" and data Success. A reply whose data is
                    // Exists gets the duplicate-mobile message, and anything else gets the
                    // server's msg.
                    resModel.ResVal = result.code == "0000" && result.data == UpdateRes.Success;
                    resModel.Msg = resModel.ResVal ? "保存成功" : (result.data == UpdateRes.Exists ? "该手机号账户已存在!" : ("保存失败:" + result.msg));
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存账户信息异常", ex);
                    // An exception fills only Msg, and ResVal is left as the model was created;
                    // the listener still receives the result through ConfirmEvent.
                    resModel.Msg = "保存失败:" + ex.Message;
                }
                if (resModel.ResVal)
                {
                    // Only success dispatches the finish event; failures alert instead, and
                    // ConfirmEvent below fires in both cases.
                    EventDispatcher.Dispatch(FinishTurnId);
                }
                else
                {
                    MsgAlertBox.Alert("提示", resModel.Msg);
                }
                if (ConfirmEvent != null)
                {
                    ConfirmEvent(resModel);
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
