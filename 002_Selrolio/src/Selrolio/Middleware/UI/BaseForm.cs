using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Middleware.UI.Controls.FormEx;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 程序窗体的基类：居中显示，最小化时调用 OnMinimizeBox
    /// </summary>
    public class BaseForm : SkinForm
    {
        private bool _isMinimizing;

        public BaseForm() : this(null)
        {
        }

        public BaseForm(string titleText)
        {
            if (titleText != null)
            {
                Text = titleText;
            }
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// 标题文字居中
        /// </summary>
        public bool TextCenter { get; set; } = true;

        /// <summary>
        /// 标题字体
        /// </summary>
        public Font CaptionFont { get; set; }

        /// <summary>
        /// 点击最小化时调用，默认最小化到任务栏
        /// </summary>
        public virtual void OnMinimizeBox(FormWindowState state)
        {
            WindowState = state;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (WindowState == FormWindowState.Minimized && !_isMinimizing)
            {
                _isMinimizing = true;
                try
                {
                    OnMinimizeBox(FormWindowState.Minimized);
                    // 最小化到托盘（窗体已隐藏）时还原状态，再次显示时为正常窗口
                    if (!Visible)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                }
                finally
                {
                    _isMinimizing = false;
                }
            }
        }
    }
}
