/*
 * Drives a waiting screen that keeps rechecking the web API and the database until both are
 * reachable. A one-second DispatcherTimer, started from the constructor, either counts TSecond
 * down or, at zero, runs the checks. A failed check sets MsgType and restarts a ten-second
 * countdown, and TSecond's setter rewrites Msg from MsgType on every change. Once both checks
 * pass, the main window is hidden, ShowNextWin is invoked and the timer stops.
 */
using JalvaRen.Middleware.Business.WCFClient;
using JalvaRen.Middleware.Common.Imp.Base;
using System;
using System.Windows;
using System.Windows.Threading;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class NoNetWorkViewModel : BaseViewModel
    {
        public NoNetWorkViewModel()
        {
            init();
        }

        private int _msgType;
        public int MsgType {
            get { return _msgType; }
            set 
            {
                _msgType = value;
                OnPropertyChanged("MsgType");
            }
        }

        public int _TSecond;
        /// <summary>
        /// TSecond starts at zero, so the first tick, one second after construction, runs the
        /// checks immediately.
        /// </summary>
        public int TSecond
        {
            get { return _TSecond; }
            set { 
                _TSecond = value;
                OnPropertyChanged("TSecond");

                // MsgType must be set before TSecond, since Msg is built from the type current at
                // that moment; any other type leaves Msg unchanged.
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
        private string _msg = "";
        public string Msg {
            get { return _msg; }
            set {
                _msg = value;
                OnPropertyChanged("Msg");
            }
        }
        private DispatcherTimer dispatcherTimer;

        /// <summary>
        /// Must be assigned before the checks first pass, because StartMain invokes it directly.
        /// </summary>
        public Action ShowNextWin;
        public void init()
        {
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender,EventArgs e)
        {
            // Example: a failed web API check sets TSecond to 10, the next ten ticks count it down
            // to 0, and the twelfth tick, eleven seconds after the failure, rechecks.
            if (TSecond == 0)
            {
                if (!AppStatusCheckHelper.CheckWebApi())
                {
                    MsgType = 1;
                    TSecond = 10;
                    Application.Current.MainWindow.Visibility = System.Windows.Visibility.Visible;
                    Application.Current.MainWindow.WindowStartupLocation=WindowStartupLocation.CenterScreen;
                    
                }
                else if (!AppStatusCheckHelper.CheckDb2())
                {
                    // The database is checked only after the web API check passes.
                    MsgType = 2;
                    TSecond = 10;
                    Application.Current.MainWindow.Visibility = System.Windows.Visibility.Visible;
                    Application.Current.MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
                else
                {
                    StartMain();
                }
            }
            else
            { 
                TSecond--;
            }
        }

        private void StartMain()
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Application.Current.MainWindow.Visibility = System.Windows.Visibility.Hidden;
                ShowNextWin.Invoke();
            }));
            // Stopping the timer ends the loop, so ShowNextWin runs once.
            dispatcherTimer.Stop();
        }
       
    }
}
