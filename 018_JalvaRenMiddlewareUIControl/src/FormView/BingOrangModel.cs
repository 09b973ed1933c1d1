/*
 * Asks for a distributor number and an optional name, then sends them with the stored customer id
 * to UpdateCustOrganStatus inside the wait indicator's action. Only a reply with code "0000" and
 * data true raises ConfirmEvent. A failed reply is shown in an alert, and an exception is both
 * logged and alerted. Closing only raises CloseEvent for the owning window.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 绑定并授权经销商：把输入的经销商编号授权给客户(UpdateCustOrganStatus，Status=1)，成功后ConfirmEvent
    /// </summary>
    public class BingOrangModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;
        /// <summary>
        /// Fixed at construction; every request from this model is made for this customer.
        /// </summary>
        private int _custId;

        public event Action CloseEvent;
        public event Action ConfirmEvent;

        public BingOrangModel(IWaitCircle waitCircle, int custId)
        {
            _waitCircle = waitCircle;
            _custId = custId;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        private string _organNo;
        public string OrganNo
        {
            get { return _organNo; }
            set { _organNo = value; OnPropertyChanged("OrganNo"); }
        }

        private string _organName;
        public string OrganName
        {
            get { return _organName; }
            set { _organName = value; OnPropertyChanged("OrganName"); }
        }

        private void OnConfirmCommand(object par)
        {
            // Blank or whitespace-only numbers are rejected before the wait indicator starts, so
            // no request is made.
            if (string.IsNullOrWhiteSpace(OrganNo))
            {
                MsgAlertBox.Alert("提示", "请输入经销商编号");
                return;
            }
            _waitCircle.BeginExecute(() =>
            {
                try
                {
                    // The number is trimmed; the name may be null, and the null-conditional call
                    // keeps it null instead of throwing.
                    var result = BusinessFactory.CreateBusinessBoss().UpdateCustOrganStatus(new CustOrganInput()
                    {
                        CustId = _custId,
                        OrganNo = OrganNo.Trim(),
                        OrganName = OrganName?.Trim(),
                        Status = 1
                    });
                    // Both the code and the boolean data must succeed; for example, code "0000"
                    // with data false still counts as failure, and ConfirmEvent is not raised.
                    if (result.code != "0000" || !result.data)
                    {
                        MsgAlertBox.Alert("提示", "授权经销商失败：" + result.msg);
                        return;
                    }
                    if (ConfirmEvent != null)
                    {
                        ConfirmEvent();
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.Current.WriteEx(AllowLogType.Error, "绑定经销商异常!", ex);
                    MsgAlertBox.Alert("提示", string.Format("绑定经销商异常,ex:{0}", ex.Message));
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
