/*
 * Message window with title and message text, whose cancel button stays hidden unless
 * SetConfirmModelType is called. Confirm sets ResVal true and Cancel sets it false before closing,
 * so callers read ResVal after the window closes. Closing any other way leaves ResVal unchanged,
 * which is false on a new window. It fills the main window unless the second constructor is told
 * not to, and SetSize resizes the inner grid and border.
 */
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// WinMsgAlert.xaml 的交互逻辑
    /// </summary>
    public partial class WinMsgAlert : Window
    {
       
        /// <summary>
        /// 返回内容按钮是否按确认
        /// </summary>
        public bool ResVal { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public WinMsgAlert()
        {
            InitializeComponent();
            // This constructor always reads the main window's size, and text is filled in later
            // with SetTitle and SetMsg.
            this.Width =Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            this.ShowInTaskbar = true;
        }
        public WinMsgAlert(string title, string msg,bool isNotSetSize=false)
        {
            InitializeComponent();
            tbTitle.Text = title;
            tbMsg.Text = msg;
            this.ShowInTaskbar = true;
            // Passing isNotSetSize true keeps the size from the markup and skips reading
            // Application.Current.MainWindow.
            if (!isNotSetSize)
            {
                this.Width = Application.Current.MainWindow.Width;
                this.Height = Application.Current.MainWindow.Height;
            }
        }
        private void WinMsgAlert_Loaded(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="title"></param>
        public void SetTitle(string title)
        {
            tbTitle.Text = title;
        }


        /// <summary>
        /// 设置确认模式
        /// </summary>
        public void SetConfirmModelType()
        {
            // Only makes the cancel button visible; nothing in this class hides it again.
            btnCancel.Visibility= Visibility.Visible;
        }

        /// <summary>
        /// 设置提示消息
        /// </summary>
        /// <param name="msg"></param>
        public void SetMsg(string msg)
        {
            tbMsg.Text = msg;
        }

 

        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonConfirm_Click(object sender, RoutedEventArgs e)
        {
            ResVal = true;
            Close();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            ResVal = false;
            Close();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        public void SetSize(double width,double height)
        {
            this.MainGrid.Width =width;
            this.MainGrid.Height = height;
            // The border is 2 smaller than the grid, with 1 used when that would go negative.
            // Width 300 gives 298, width 2 gives 0 and width 1 gives 1. The window's own size is
            // left unchanged.
            this.effectBorder.Width = width-2<0?1: width  - 2 ;
            this.effectBorder.Height = height-2 < 0 ? 1 : height- 2;

        }

    }
}
