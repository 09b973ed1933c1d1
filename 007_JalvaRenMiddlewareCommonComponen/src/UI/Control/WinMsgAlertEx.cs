/*
 * Alert window built in code rather than markup. The constructor lays out the text and buttons and
 * hooks Loaded and Closing; Loaded starts a one-second DispatcherTimer that counts down on the OK
 * button. Each button and the countdown finish through CloseWith, which stops the timer, records
 * ResVal and closes. In force mode the Closing handler cancels any close that isn't a
 * confirmation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace JalvaRen.Middleware.Common.Component.UI.Control
{
    /// <summary>
    /// 提示框：显示消息和“确定”(可带“取消”)按钮，ResVal为用户是否点了确定。
    /// 不设IsNoNeedTimerForBtn时，“确定”按钮倒数10秒后自动确定。
    /// SetConfirmModelType为确认/取消两个按钮，SetForceModelType只有确定按钮且不能关闭。
    /// </summary>
    public class WinMsgAlertEx : Window
    {
        private const int AutoConfirmSeconds = 10;

        private readonly Button _btnOk;
        private readonly Button _btnCancel;
        private DispatcherTimer _timer;
        /// <summary>
        /// Decremented once per tick by the timer started in WinMsgAlertEx_Loaded.
        /// </summary>
        private int _seconds = AutoConfirmSeconds;
        private bool _isForce;

        /// <param name="title">标题</param>
        /// <param name="msg">消息</param>
        /// <param name="isShowCancel">是否显示“取消”按钮</param>
        public WinMsgAlertEx(string title, string msg, bool isShowCancel)
        {
            Title = title;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            TextBlock text = new TextBlock { Text = msg, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(20) };
            _btnOk = new Button { Content = "确定", Width = 90, Margin = new Thickness(10) };
            // isShowCancel sets only the initial state; a later SetConfirmModelType or
            // SetForceModelType overrides it.
            _btnCancel = new Button { Content = "取消", Width = 90, Margin = new Thickness(10), Visibility = isShowCancel ? Visibility.Visible : Visibility.Collapsed };
            _btnOk.Click += (s, e) => CloseWith(true);
            _btnCancel.Click += (s, e) => CloseWith(false);

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            buttons.Children.Add(_btnOk);
            buttons.Children.Add(_btnCancel);
            StackPanel root = new StackPanel();
            root.Children.Add(text);
            root.Children.Add(buttons);
            Content = root;

            Loaded += WinMsgAlertEx_Loaded;
            Closing += (s, e) =>
            {
                // Blocks the title-bar close in force mode; CloseWith(true) sets ResVal first, so
                // a confirmation still gets through.
                if (_isForce && !ResVal)
                {
                    e.Cancel = true;
                }
            };
        }

        /// <summary>
        /// 用户是否点了确定(或倒数结束自动确定)
        /// </summary>
        public bool ResVal { get; private set; }

        /// <summary>
        /// 为true时“确定”按钮不倒数
        /// </summary>
        public bool IsNoNeedTimerForBtn { get; set; }

        /// <summary>
        /// 确认模式：确定、取消两个按钮
        /// </summary>
        public void SetConfirmModelType()
        {
            _isForce = false;
            _btnCancel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 强制模式：只有确定按钮，不能关闭
        /// </summary>
        public void SetForceModelType()
        {
            _isForce = true;
            _btnCancel.Visibility = Visibility.Collapsed;
        }

        private void WinMsgAlertEx_Loaded(object sender, RoutedEventArgs e)
        {
            // Read at load time, so IsNoNeedTimerForBtn must be set before the window is shown.
            if (IsNoNeedTimerForBtn)
            {
                return;
            }
            _btnOk.Content = string.Format("确定({0})", _seconds);
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += (s, args) =>
            {
                _seconds--;
                // Example: the OK label shows 10 at load and 1 after nine ticks, and the tenth
                // tick reaches 0 and confirms automatically.
                if (_seconds <= 0)
                {
                    CloseWith(true);
                }
                else
                {
                    _btnOk.Content = string.Format("确定({0})", _seconds);
                }
            };
            _timer.Start();
        }

        private void CloseWith(bool result)
        {
            // The timer is null when the countdown was turned off or the window never loaded.
            if (_timer != null)
            {
                _timer.Stop();
            }
            // ResVal is set before Close so the Closing handler sees the result.
            ResVal = result;
            Close();
        }
    }
}
