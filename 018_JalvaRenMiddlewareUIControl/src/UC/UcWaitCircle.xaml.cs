/*
 * Shows an overlay while background work runs. BeginExecute counts an action in, runs it on a
 * thread-pool thread and counts it out in finally. The control stays visible while the count is
 * above zero.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 等待圈：BeginExecute时盖住所在页面，在后台线程执行action，全部执行完后隐藏
    /// </summary>
    public partial class UcWaitCircle : UserControl, IWaitCircle
    {
        /// <summary>
        /// Counts actions started but not yet finished, changed only through Interlocked. With two
        /// overlapping actions the count goes 1, 2, then 1 (still visible) and 0 (hidden).
        /// </summary>
        private int _runningCount;

        public UcWaitCircle()
        {
            InitializeComponent();
        }

        public void BeginExecute(Action action)
        {
            if (action == null)
            {
                return;
            }
            SetWaitVisibility(Interlocked.Increment(ref _runningCount) > 0);
            ThreadPool.QueueUserWorkItem(n =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so they do not escape the thread-pool
                    // thread, and the count is still decremented.
                    LogWriter.Current.WriteEx(AllowLogType.Error, "UcWaitCircle.BeginExecute", ex);
                }
                finally
                {
                    SetWaitVisibility(Interlocked.Decrement(ref _runningCount) > 0);
                }
            });
        }

        private void SetWaitVisibility(bool isVisible)
        {
            Action act = () => { this.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed; };
            if (this.Dispatcher.CheckAccess())
            {
                act();
            }
            else
            {
                // Off the UI thread the change is only posted, so the overlay may hide a moment
                // after the action returns.
                this.Dispatcher.BeginInvoke(act);
            }
        }
    }
}
