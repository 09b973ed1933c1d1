/*
 * Checks an entered merchant number, token and branch number, then asks the business service for
 * the merchant's info inside the wait circle's BeginExecute. When the reply has code "0000" and
 * data, the close and success events are raised on the UI thread with the parsed merchant number
 * and trimmed branch number. Any other reply shows an alert and leaves the window open.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 找回商户：输入商户号、Token与门店编号，云端核对(GetCustInfo)通过后关闭并通知RetrieveSuccessEvent(商户号,门店编号)
    /// </summary>
    public class RetrieveCustModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;

        public event Action CloseEvent;
        public event Action<int, string> RetrieveSuccessEvent;

        public RetrieveCustModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            RetrieveCommand = new SimpleCommand(OnRetrieveCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public string ProductCode { get; set; }

        public ICommand RetrieveCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        private string _custId;
        public string CustId
        {
            get { return _custId; }
            set { _custId = value; OnPropertyChanged("CustId"); }
        }

        private string _token;
        public string Token
        {
            get { return _token; }
            set { _token = value; OnPropertyChanged("Token"); }
        }

        private string _branchNo;
        public string BranchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; OnPropertyChanged("BranchNo"); }
        }

        private void OnRetrieveCommand(object par)
        {
            // The merchant number must parse as an int after trimming, so " 1024 " passes as 1024
            // while "10A" fails. Token and branch must be non-blank, and all three checks share
            // one alert.
            int custId;
            var br = BranchNo?.Trim();
            if (!int.TryParse(CustId?.Trim(), out custId) || string.IsNullOrWhiteSpace(Token) || string.IsNullOrWhiteSpace(br))
            {
                MsgAlertBox.Alert("提示", "请输入商户号、Token和门店编号");
                return;
            }
            // Trimmed values are captured in locals before BeginExecute, so the background action
            // does not read bound properties.
            var token = Token.Trim();
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // Only the number and token are sent; the branch number is not checked by the
                    // service and is passed to listeners unchanged.
                    var result = BusinessFactory.CreateBusinessBoss().GetCustInfo(custId.ToString(), token);
                    if (result == null || result.code != "0000" || result.data == null)
                    {
                        MsgAlertBox.Alert("提示", "商户号或Token不正确");
                        return;
                    }
                    // 找回成功后的处理会打开窗口(备份还原提示)，所以在界面线程上执行
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // CloseEvent is raised before RetrieveSuccessEvent, so the close has
                        // already been requested when success handlers run.
                        if (CloseEvent != null)
                        {
                            CloseEvent();
                        }
                        if (RetrieveSuccessEvent != null)
                        {
                            RetrieveSuccessEvent(custId, br);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    // Service errors are logged and their message is shown, and neither event is
                    // raised.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "找回商户异常!", ex);
                    MsgAlertBox.Alert("提示", ex.Message);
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
