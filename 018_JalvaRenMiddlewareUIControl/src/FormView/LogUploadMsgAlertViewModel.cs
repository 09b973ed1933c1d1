/*
 * Lets the user pick a date and, on confirm, opens LogUploadForm modally for that date, owned by
 * the main window. Button-disable and button-enable events bracket the dialog. ConfirmEvent then
 * passes this view model so the listener can read ResVal. Closing only raises CloseEvent.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.Form;
using System;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.FormView
{
    /// <summary>
    /// 上传日志：选择日期，确认后打开LogUploadForm上传该日的日志(Log\\日期.zip)，上传窗口关闭后本窗口关闭
    /// </summary>
    public class LogUploadMsgAlertViewModel : BaseViewModel
    {
        private IWaitCircle _waitCircle;

        public event Action CloseEvent;
        public event Action EnableButtonEvent;
        public event Action DisenableButtonEvent;
        public event Action<LogUploadMsgAlertViewModel> ConfirmEvent;

        public LogUploadMsgAlertViewModel(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            ConfirmCommand = new SimpleCommand(OnConfirmCommand);
            CloseCommand = new SimpleCommand(OnCloseCommand);
        }

        public ICommand ConfirmCommand { get; set; }

        public ICommand CloseCommand { get; set; }

        /// <summary>
        /// 确认结果：true时窗口关闭
        /// </summary>
        public bool ResVal { get; set; }

        /// <summary>
        /// Defaults to today's date, with the time part at midnight.
        /// </summary>
        private DateTime _selectedDate = DateTime.Today;
        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set { _selectedDate = value; OnPropertyChanged("SelectedDate"); }
        }

        private void OnConfirmCommand(object par)
        {
            // Raised before ShowDialog blocks, so the button stays disabled for the whole time the
            // upload dialog is open.
            if (DisenableButtonEvent != null)
            {
                DisenableButtonEvent();
            }
            try
            {
                LogUploadForm form = new LogUploadForm()
                {
                    SelectDate = SelectedDate,
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                form.ShowDialog();
                // ResVal is set only after ShowDialog returns normally. If creating or showing the
                // form throws, the finally block still re-enables the button, the exception
                // propagates, and ConfirmEvent is not raised.
                ResVal = true;
            }
            finally
            {
                if (EnableButtonEvent != null)
                {
                    EnableButtonEvent();
                }
            }
            if (ConfirmEvent != null)
            {
                ConfirmEvent(this);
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
