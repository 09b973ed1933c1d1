/*
 * Hosts a work-order entry view model, GwdAddViewModel, in a window sized to the main window. The
 * constructor builds the UI, keeps the form's own mainWindowWait element as the wait indicator,
 * and creates the view model as the grid's data context. The view model's CloseEvent just closes
 * the form. Its ConfirmEvent closes the form on the UI thread and then raises this form's
 * ConfirmEvent so the opener can react.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.UI.Control.FormView;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    //工单录入UI
    public partial class GwdAddForm
    {
        //等待
        private IWaitCircle _iWaitCircle;

        //回调入口
        public event Action ConfirmEvent;
        /// <summary>
        /// 视图模型
        /// </summary>
        public BaseViewModel ViewModel { get; set; }
        /// <summary>构造函数
        /// 
        /// </summary>
        /// <param name="waitCircle"></param>
        public GwdAddForm(IWaitCircle waitCircle)
        {
            //初始化
            InitializeComponent();
            // Must follow InitializeComponent, which creates mainWindowWait, and come before Init,
            // whose view model receives this field.
            _iWaitCircle = mainWindowWait;
            Init();
        }
        /// <summary>初始化
        /// 
        /// </summary>
        private void Init()
        {
            // The main window's size is copied once at construction, so later resizing of the main
            // window is not followed.
            this.Width = System.Windows.Application.Current.MainWindow.Width;
            this.Height = System.Windows.Application.Current.MainWindow.Height;
            ViewModel = CreateGwdAddViewModel();
            this.mainGrid.DataContext = ViewModel;
        }

        /// <summary>创建工单录入viewmodel
        /// 
        /// </summary>
        /// <returns></returns>
        private GwdAddViewModel CreateGwdAddViewModel()
        {
            GwdAddViewModel res = new GwdAddViewModel(_iWaitCircle);
            res.CloseEvent += Res_CloseEvent;
            // The view model only signals; this form decides how to close in response.
            res.ConfirmEvent += Res_ConfirmEvent;
            return res;
        }
        /// <summary>按下按钮_关闭点击
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>拽动窗口任务
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }


        /// <summary>关闭
        /// 
        /// </summary>
        private void Res_CloseEvent()
        {
            Close();
        }

        //回调
        private void Res_ConfirmEvent()
        {
            // Invoke moves the work onto the form's thread, so a confirm raised off the UI thread
            // can still close it. Closing first means ConfirmEvent subscribers run after the form
            // is already closed.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Close();
                if (ConfirmEvent != null)
                {
                    ConfirmEvent();
                }
            }));
        }
    }
}
