/*
 * Edits one branch's payment merchant settings. The constructor fixes the branch and prefills the
 * merchant fields from an existing account when one is given. Confirm requires MchId and MchKey,
 * builds a SavePayAccountRequest with the client code from system settings, and sends it inside
 * the wait circle's BeginExecute. Only a reply with code "0000" and a true data flag raises
 * ConfirmEvent; otherwise an alert is shown.
 */
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 扫码购门店支付设置：填写支付商户(MchId、MchCode、MchKey、退货密码)，保存到云商(SavePayAccountFromYunShang)，
    /// 成功后ConfirmEvent让门店列表刷新
    /// </summary>
    public class ZzgZfAddViewModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;

        public event Action CloseEvent;
        public event Action ConfirmEvent;

        public ZzgZfAddViewModel(IWaitCircle waitCircle, string branchNo, string branchName, payaccount account)
        {
            _waitCircle = waitCircle;
            BranchNo = branchNo;
            BranchName = branchName;
            // With a null account the four merchant fields stay null and the form starts empty;
            // otherwise they show the stored values.
            if (account != null)
            {
                MchId = account.MchId;
                MchCode = account.MchCode;
                MchKey = account.MchKey;
                RefundPwd = account.RefundPwd;
            }
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// Set only in the constructor, so every request targets the branch the form was opened
        /// for.
        /// </summary>
        public string BranchNo { get; private set; }

        public string BranchName { get; private set; }

        private string _mchId;
        public string MchId
        {
            get { return _mchId; }
            set { _mchId = value; OnPropertyChanged("MchId"); }
        }

        private string _mchCode;
        public string MchCode
        {
            get { return _mchCode; }
            set { _mchCode = value; OnPropertyChanged("MchCode"); }
        }

        private string _mchKey;
        public string MchKey
        {
            get { return _mchKey; }
            set { _mchKey = value; OnPropertyChanged("MchKey"); }
        }

        private string _refundPwd;
        public string RefundPwd
        {
            get { return _refundPwd; }
            set { _refundPwd = value; OnPropertyChanged("RefundPwd"); }
        }

        private void OnConfirmCommand(object par)
        {
            // Only id and key are required; MchCode and RefundPwd may be empty.
            if (string.IsNullOrWhiteSpace(MchId) || string.IsNullOrWhiteSpace(MchKey))
            {
                MsgAlertBox.Alert("提示", "请输入商户ID和密钥");
                return;
            }
            // CustId is ClientCode converted to an int. MchId and MchKey are trimmed, MchCode is
            // trimmed only when it is not null, and RefundPwd is sent exactly as entered.
            var request = new SavePayAccountRequest()
            {
                CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                BranchNo = BranchNo,
                MchId = MchId.Trim(),
                MchCode = MchCode?.Trim(),
                MchKey = MchKey.Trim(),
                RefundPwd = RefundPwd
            };
            // The request is complete before BeginExecute; with UcWaitCircle the call and
            // ConfirmEvent run on a thread-pool thread.
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    var res = new ZzgConfigInfoRemote().SavePayAccountFromYunShang(request);
                    if (res == null || res.code != "0000" || !res.data)
                    {
                        // For a null response res?.msg is null, so the text ends after the colon;
                        // otherwise the service's message is appended.
                        MsgAlertBox.Alert("提示", "保存支付设置失败:" + res?.msg);
                        return;
                    }
                    if (ConfirmEvent != null)
                    {
                        ConfirmEvent();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and shown here, and ConfirmEvent is not raised.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存扫码购支付设置异常!", ex);
                    MsgAlertBox.Alert("提示", "保存支付设置异常:" + ex.Message);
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
