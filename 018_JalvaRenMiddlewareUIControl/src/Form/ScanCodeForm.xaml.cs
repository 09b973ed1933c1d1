/*
 * A WPF window displays a scan image plus optional organization and application details, which
 * callers fill in through the setter methods. Each details panel becomes visible only when its
 * setter runs. Dragging the grid moves the window, and the close button closes it. Closing by any
 * route raises CloseEvent.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// 扫码窗口
    /// </summary>
    public partial class ScanCodeForm : Window
    {
        public ScanCodeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised from OnClosed, so subscribers hear of every close, not only clicks on the close
        /// button.
        /// </summary>
        public event Action CloseEvent;

        /// <summary>
        /// 设置图片
        /// </summary>
        /// <param name="img"></param>
        public void SetImg(ImageSource img)
        {
            scanImg.Source = img;
        }

        /// <summary>
        /// 设置机构信息
        /// </summary>
        /// <param name="organNo"></param>
        /// <param name="organName"></param>
        public void SetOrganSet(string organNo, string organName)
        {
            // Shown here only; nothing in this class hides the panel again.
            organSet.Visibility = Visibility.Visible;
            this.organNo.Text = organNo;
            this.organName.Text = organName;
        }

        public void SetApplySet(string applyNo, string applyName)
        {
            applySet.Visibility = Visibility.Visible;
            this.applyNo.Text = applyNo;
            this.applyName.Text = applyName;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button pressed, which holds because this handler runs on
            // left-button-down.
            this.DragMove();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // The null check skips raising the event when nobody has subscribed.
            if (this.CloseEvent != null)
            {
                this.CloseEvent();
            }
        }
    }
}
