/*
 * Shows a date-selection window backed by LogUploadMsgAlertViewModel, which drives the window
 * through events. Init builds the view model and makes it the grid's data context. The enable and
 * disable events toggle the confirm button on the UI thread, and the close event closes the
 * window. The confirm event closes the window only when the view model reports a true ResVal.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.FormView;
using System;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>选择日期窗口
    /// 
    /// </summary>
    public partial class LogUploadMsgAlert
    {
        //等待
        private IWaitCircle _waitCircle;

        /// <summary>构造函数
        /// 
        /// </summary>
        public LogUploadMsgAlert()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>初始化
        /// 
        /// </summary>
        public void Init()
        {
            // Called from the constructor after InitializeComponent, because mainGrid must already
            // exist. Since it is public, calling it again creates and wires up a fresh view model.
            mainGrid.DataContext = CreateViewModel();
        }

        /// <summary>创建视图模型
        /// 
        /// </summary>
        /// <returns></returns>
        private LogUploadMsgAlertViewModel CreateViewModel()
        {
            LogUploadMsgAlertViewModel res = new LogUploadMsgAlertViewModel(_waitCircle);
            res.CloseEvent += Res_CloseEvent;
            res.EnableButtonEvent += Res_EnableButtonEvent;
            res.DisenableButtonEvent += Res_DisenableButtonEvent;
            res.ConfirmEvent += Res_ConfirmEvent;
            return res;

        }

        /// <summary>启用按钮
        /// 
        /// </summary>
        private void Res_EnableButtonEvent()
        {
            // Going through the dispatcher lets these button events be raised from any thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                btn_Confirm.IsEnabled = true;
            }));
        }

        /// <summary>禁用按钮按钮
        /// 
        /// </summary>
        private void Res_DisenableButtonEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    btn_Confirm.IsEnabled = false;
                }));
            }));
        }

        #region 控件
        /// <summary>拽动窗口任务
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        #endregion

        #region 系统事件

        /// <summary>回调
        /// 
        /// </summary>
        private void Res_ConfirmEvent(LogUploadMsgAlertViewModel resModel)
        {
            // A false ResVal leaves the window open.
            if (resModel.ResVal)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    Close();
                }));
            }
        }

        /// <summary>关闭
        /// 
        /// </summary>
        private void Res_CloseEvent()
        {
            Close();
        }
        #endregion
    }
}
