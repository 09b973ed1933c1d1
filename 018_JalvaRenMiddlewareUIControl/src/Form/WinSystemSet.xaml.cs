/*
 * Hosts the setup wizard. Init builds the three step entries, binds them to SystemSetViewModel,
 * subscribes to two global events for finish and close, and then selects the first step. Both
 * handlers run on the window's dispatcher and do nothing once the Closed flag is set. When opened
 * from the main window, finishing or closing only closes the window. When opened at startup,
 * finishing shuts the application down and launches a fresh process, and closing shuts it down.
 * The navigation buttons move one step at a time within the list bounds.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.UI.Control.UC;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 设置向导：左侧三步(选择产品UcChooseProduct、数据库设置UcDataBaseSet、门店信息UcShopInfoAdapter)，
    /// 步骤切换、检查与保存由SystemSetViewModel完成。
    /// 未配置时作为启动窗口打开(isShowFromMain=false)：配置完成(SystemSetByFinishId)后重启程序；
    /// 从系统管理打开(isShowFromMain=true)时完成后只关闭，由主窗口重启。
    /// </summary>
    public partial class WinSystemSet : Window
    {
        /// <summary>
        /// Fixed for the window's lifetime; both the finish and the close handler use it to choose
        /// between closing only and shutting the application down.
        /// </summary>
        private bool _isShowFromMain;
        private EventTurnMethod _finishMethod;
        private EventTurnMethod _closeMethod;
        /// <summary>
        /// Read inside the dispatcher callbacks, so an event raised after Close does nothing.
        /// </summary>
        private bool _isClosed;

        public SystemSetViewModel ViewModel { get; set; }

        public WinSystemSet(bool isShowFromMain)
        {
            InitializeComponent();
            _isShowFromMain = isShowFromMain;
            Init();
            this.Closed += WinSystemSet_Closed;
        }

        private void Init()
        {
            // One wait indicator is shared: the view model and the two later steps all receive the
            // same mainWindowWait control.
            ViewModel = new SystemSetViewModel(mainWindowWait);
            ViewModel.CloseEvent += ViewModel_CloseEvent;
            ViewModel.ItemList = new ObservableCollection<MenuListBoxItemModel>()
            {
                new MenuListBoxItemModel() { NormalText = "选择产品", PressedText = "选择产品", ContentAssembly = typeof(UcChooseProduct) },
                new MenuListBoxItemModel() { NormalText = "数据库设置", PressedText = "数据库设置", ContentAssembly = typeof(UcDataBaseSet), WaitCircle = mainWindowWait },
                new MenuListBoxItemModel() { NormalText = "门店信息", PressedText = "门店信息", ContentAssembly = typeof(UcShopInfoAdapter), WaitCircle = mainWindowWait }
            };
            mainGrid.DataContext = ViewModel;

            _finishMethod = new EventTurnMethod(new Action(SystemSetFinish), null, true);
            _closeMethod = new EventTurnMethod(new Action(ViewModel_CloseEvent), null, true);
            // The dispatching thread is not known here, which is why both handlers switch to this
            // window's dispatcher before touching the window.
            EventDispatcher.RegistEvent(new List<EventDispatchItem>()
            {
                new EventDispatchItem(SystemTurnIdHelper.SystemSetByFinishId, new List<EventTurnMethod>() { _finishMethod }),
                new EventDispatchItem(SystemTurnIdHelper.SystemSetByClose, new List<EventTurnMethod>() { _closeMethod })
            });

            // Selecting the first step comes last, after the events are registered; ItemList must
            // be non-empty at this point.
            ViewModel.SelectedItemModel = ViewModel.ItemList[0];
        }

        /// <summary>
        /// 配置完成：启动窗口时重启程序，使新的配置生效
        /// </summary>
        private void SystemSetFinish()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (_isClosed)
                {
                    return;
                }
                if (_isShowFromMain)
                {
                    Close();
                    return;
                }
                // The executable path is built from the application base directory and the current
                // module name before the window closes.
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName);
                Close();
                // Shutdown is requested first and then the same executable is started as a new
                // process, so the new instance starts with the saved configuration.
                Application.Current.Shutdown();
                System.Diagnostics.Process.Start(path);
            }));
        }

        private void ViewModel_CloseEvent()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (_isClosed)
                {
                    return;
                }
                Close();
                // Only when the window was opened at startup does closing the wizard also shut the
                // application down; when opened from the main window, just this window closes.
                if (!_isShowFromMain)
                {
                    Application.Current.Shutdown();
                }
            }));
        }

        /// <summary>
        /// 事件按编号整体注销会连同主窗口的注册一起删掉，所以关闭后只忽略之后到来的事件
        /// </summary>
        private void WinSystemSet_Closed(object sender, EventArgs e)
        {
            _isClosed = true;
        }

        /// <summary>
        /// 上一步/下一步：切换到相邻的步骤，切换前的检查由SystemSetViewModel.SelectedItemModel完成
        /// (已配置时左侧列表不可用，只能用这两个按钮)
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            MoveStep(-1);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            MoveStep(1);
        }

        /// <summary>
        /// Example: with three steps and the second selected, offset 1 gives index 2 (the third
        /// step) and offset -1 gives 0. From the third step, offset 1 gives 3, which is out of
        /// range, so the selection stays unchanged. If the selection is not in the list, IndexOf
        /// returns -1, so Next selects the first step and Previous does nothing.
        /// </summary>
        private void MoveStep(int offset)
        {
            int index = ViewModel.ItemList.IndexOf(ViewModel.SelectedItemModel) + offset;
            if (index >= 0 && index < ViewModel.ItemList.Count)
            {
                ViewModel.SelectedItemModel = ViewModel.ItemList[index];
            }
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
