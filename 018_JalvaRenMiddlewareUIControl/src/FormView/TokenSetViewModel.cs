/*
 * Collects a client code and token and, on confirm, packs them with the product code given at
 * construction into a TokenSetResModel. The model goes first to ConfirmEvent listeners and then
 * through the event dispatcher under SystemInfoSetByTokenSetId. Blank input stops with an alert
 * and raises neither.
 */
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// Token设置：输入客户编码与Token，确认时经SystemInfoSetByTokenSetId交给门店信息配置(它向云端核对并回填客户)
    /// </summary>
    public class TokenSetViewModel : BaseViewModel
    {
        private string _productCode;

        public event Action CloseEvent;
        public event Action<TokenSetResModel> ConfirmEvent;

        public TokenSetViewModel(string productCode)
        {
            _productCode = productCode;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        private string _clientCode;
        public string ClientCode
        {
            get { return _clientCode; }
            set { _clientCode = value; OnPropertyChanged("ClientCode"); }
        }

        private string _token;
        public string Token
        {
            get { return _token; }
            set { _token = value; OnPropertyChanged("Token"); }
        }

        private void OnConfirmCommand(object par)
        {
            if (string.IsNullOrWhiteSpace(ClientCode) || string.IsNullOrWhiteSpace(Token))
            {
                MsgAlertBox.Alert("提示", "请输入客户编码和Token");
                return;
            }
            // ResVal is always true here because invalid input has already returned. Both values
            // are trimmed, so " C01 " becomes "C01".
            var resModel = new TokenSetResModel()
            {
                ResVal = true,
                ClientCode = ClientCode.Trim(),
                Token = Token.Trim(),
                ProductCode = _productCode
            };
            // Listeners run before Dispatch is called, so they see the model before the dispatched
            // handler does.
            if (ConfirmEvent != null)
            {
                ConfirmEvent(resModel);
            }
            EventDispatcher.Dispatch(SystemTurnIdHelper.SystemInfoSetByTokenSetId, resModel);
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
