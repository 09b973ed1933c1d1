/*
 * Shows an authorization code with an organization number and name in a window that the user can
 * drag. Callers fill it through SetGrantCode. However the window closes, CloseEvent is raised
 * after the base close handling.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 授权码弹窗
    /// </summary>
    public partial class GrantCodeForm : Window
    {
        public GrantCodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置授权码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="organNo"></param>
        /// <param name="organName"></param>
        public void SetGrantCode(string code, string organNo, string organName)
        {
            this.tbGrantCode.Text = code;
            this.organNo.Text = organNo;
            this.organName.Text = organName;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window with the cursor and needs the left button held, which this
            // left-button-down handler ensures.
            this.DragMove();
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        public event Action CloseEvent;

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // With no subscribers, CloseEvent is null, so invoking it without this check would
            // throw.
            if (this.CloseEvent != null)
            {
                this.CloseEvent.Invoke();
            }
        }
    }
}
