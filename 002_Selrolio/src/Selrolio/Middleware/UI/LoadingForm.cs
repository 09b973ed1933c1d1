/*
 * Runs an operation on a background task while a small modal marquee window is shown, then closes
 * it and hands back the result. ShowDialog stores the function and state and shows the form;
 * OnShown starts the task, and its continuation posts Close to the UI thread. The caller's thread
 * then logs any error and may show it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 等待窗口：在后台线程执行操作，期间模态显示，操作结束后关闭。操作抛出的异常记日志并提示
    /// </summary>
    public class LoadingForm : Form
    {
        private readonly Label _lblMsg;
        private Func<object, object> _func;
        private object _state;
        private object _result;
        private Exception _error;
        /// <summary>
        /// Per thread: it is non-null only on the task thread while the operation runs, which is
        /// how AfterClose tells whether it is called from inside an operation.
        /// </summary>
        [ThreadStatic]
        private static List<Action> _afterClose;

        public LoadingForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(260, 70);
            BackColor = Color.White;
            _lblMsg = new Label { Text = "正在处理，请稍候...", Dock = DockStyle.Top, Height = 36, TextAlign = ContentAlignment.MiddleCenter };
            var bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18, MarqueeAnimationSpeed = 30 };
            Controls.Add(bar);
            Controls.Add(_lblMsg);
        }

        /// <summary>
        /// 执行操作，结束后返回
        /// </summary>
        public void ShowDialog(IWin32Window owner, Action<object> action, object state)
        {
            // Wraps the action as a function returning null, always shows errors, and keeps the
            // default message.
            ShowDialog(owner, s => { action(s); return null; }, state, true, null);
        }

        /// <summary>
        /// 执行操作并返回其结果；msg 为显示的提示文字，isShowError 为操作异常时是否提示
        /// </summary>
        public object ShowDialog(IWin32Window owner, Func<object, object> func, object state, bool isShowError, string msg)
        {
            _func = func;
            _state = state;
            if (!string.IsNullOrWhiteSpace(msg))
            {
                _lblMsg.Text = msg;
            }
            // Blocks until the continuation closes the form; the task has finished by then, so
            // _result and _error are already set.
            ShowDialog(owner);
            if (_error != null)
            {
                SysLogHelper.Error(null, _error);
                if (isShowError)
                {
                    MessageBoxEx.Notice(_error.Message);
                }
            }
            return _result;
        }

        /// <summary>
        /// 在等待窗口的操作中调用时，推迟到操作结束、窗口关闭时执行（依次，在后台线程）；否则立即执行
        /// </summary>
        public static void AfterClose(Action action)
        {
            if (_afterClose != null)
            {
                _afterClose.Add(action);
            }
            else
            {
                action();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            var afterClose = new List<Action>();
            Task.Factory.StartNew(() =>
            {
                _afterClose = afterClose;
                try
                {
                    _result = _func?.Invoke(_state);
                }
                catch (Exception ex)
                {
                    _error = ex;
                }
                finally
                {
                    // Cleared in finally so that later work on the same pool thread runs its
                    // AfterClose actions at once instead of queueing them here.
                    _afterClose = null;
                }
            }).ContinueWith(t =>
            {
                BeginInvoke(new MethodInvoker(Close));
                // The queued actions run in order on the continuation's thread, possibly before
                // the form has closed, since Close is only posted.
                afterClose.ForEach(a => a());
            });
        }
    }
}
