/*
 * Collects a dealer number and name and trims both on confirm. A non-blank number is sent through
 * the event dispatcher under SystemInfoSetByDealerSetId; a blank one shows an alert instead. In
 * both cases the result is then handed to ConfirmEvent listeners. The view model opens and closes
 * no window itself; it only raises CloseEvent and ConfirmEvent.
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
    /// 经销商设置：输入经销商编号与名称，确认时经SystemInfoSetByDealerSetId交给门店信息配置
    /// </summary>
    public class DealersSetViewModel : BaseViewModel
    {
        /// <summary>
        /// Raised only by CloseCommand; nothing else in this class asks for the window to close.
        /// </summary>
        public event Action CloseEvent;
        public event Action<DealersSetResModel> ConfirmEvent;

        public DealersSetViewModel()
        {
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

        /// <summary>
        /// ConfirmEvent fires on both outcomes, so a listener must check ResVal. For example, an
        /// input of "  " trims to "", ResVal becomes false, the alert is shown and nothing is
        /// dispatched, yet the listener still receives the model.
        /// </summary>
        private void OnConfirmCommand(object par)
        {
            var resModel = new DealersSetResModel()
            {
                OrganNo = OrganNo?.Trim(),
                OrganName = OrganName?.Trim()
            };
            // Validity is judged after trimming, so a whitespace-only number fails; the name may
            // be null or empty and is never checked.
            resModel.ResVal = !string.IsNullOrWhiteSpace(resModel.OrganNo);
            if (resModel.ResVal)
            {
                EventDispatcher.Dispatch(SystemTurnIdHelper.SystemInfoSetByDealerSetId, resModel);
            }
            else
            {
                MsgAlertBox.Alert("提示", "请输入经销商编号");
            }
            if (ConfirmEvent != null)
            {
                ConfirmEvent(resModel);
            }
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
