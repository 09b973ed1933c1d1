/*
 * Shows a countdown window until a web API check and then a database check both pass, and then
 * starts the main program. A one-second DispatcherTimer drives the flow. Each tick either counts
 * TSecond down by one, or, once it reaches zero, runs the two checks in order. When a check fails,
 * the window is shown with a message and the countdown is reset. When both pass, the window is
 * hidden, the supplied callback runs, and the timer stops.
 */
using JalvaRen.Middleware.Business.WCFClient;
using JalvaRen.Middleware.Common.Imp.Base;
using System;
using System.Windows;
using System.Windows.Threading;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class SQLUpdateViewModel : BaseViewModel
    {
        /// <summary>
        /// Callback run once by StartMain after both checks have passed.
        /// </summary>
        Action initMain;
        int _msgType;

        public SQLUpdateViewModel(Action initMain)
        {
            this.initMain = initMain;
            Load();
        }

        public int MsgType
        {
            get
            {
                return _msgType;
            }
            set
            {
                _msgType = value;
                this.OnPropertyChanged("MsgType");
            }
        }
        string _msg = "";
        /// <summary>
        /// Assigning this public field directly skips both the change notification and the Msg
        /// rebuild that the TSecond setter performs.
        /// </summary>
        public int _TSecond;

        /// <summary>
        /// The setter rebuilds Msg from the current MsgType. For example, MsgType = 2 followed by
        /// TSecond = 10 gives the database message with 10 seconds. While MsgType is still 0, Msg
        /// is left unchanged.
        /// </summary>
        public int TSecond
        {
            get
            {
                return _TSecond;
            }
            set
            {
                _TSecond = value;
                this.OnPropertyChanged("TSecond");
                if (MsgType == 1)
                {
                    Msg = "网络连接中断，将在" + value.ToString() + "秒后重启...";
                }
                else if (MsgType == 2)
                {
                    Msg = "数据库连接中断，将在" + value.ToString() + "秒后重启...";
                }
            }
        }
        public string Msg
        {
            get
            {
                return _msg;
            }
            set
            {
                _msg = value;
                this.OnPropertyChanged("Msg");
            }
        }
        DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Called from the constructor. Because TSecond starts at 0, the first tick, about one
        /// second later, runs the checks at once.
        /// </summary>
        public void Load()
        {
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Trace: a failed check sets TSecond to 10 at tick t. Ticks t+1 to t+10 count it down
            // to 0, and tick t+11 checks again, so checks are about 11 seconds apart.
            if (TSecond == 0)
            {
                //检查网络是否已经连通,如不通，提示继续等待
                if (!AppStatusCheckHelper.CheckWebApi())
                {
                    // MsgType must be set before TSecond, because the TSecond setter picks the
                    // message text from MsgType.
                    MsgType = 1;
                    TSecond = 10;
                    Application.Current.MainWindow.Visibility = Visibility.Visible;
                    Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    return;
                }
                //检查数据库是否已经连通，如已经连通可以启动主程序,如不通，提示继续等待
                if (!AppStatusCheckHelper.CheckDb2())
                {
                    MsgType = 2;
                    TSecond = 10;
                    Application.Current.MainWindow.Visibility = Visibility.Visible;
                    Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    return;
                }
                //启动主程序
                StartMain();
            }
            else
            {
                TSecond -= 1;
            }
        }

        private void StartMain()
        {
            // Invoke runs the delegate on the UI thread. The timer is only stopped after initMain
            // returns.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Application.Current.MainWindow.Visibility = Visibility.Hidden;
                initMain();
            }));
            dispatcherTimer.Stop();
        }
    }
}
