/*
 * Shows a token setting view model in a window sized to the main window. The constructor passes
 * the product code to a new TokenSetViewModel and binds it as mainGrid's DataContext. It also
 * subscribes to the view model's close and confirm events, both of which close this window. A key
 * filter keeps the client code box to digits, editing and navigation keys.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.FormView;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// TokenSetForm.xaml 的交互逻辑
    /// </summary>
    public partial class TokenSetForm :Window
    {
        /// <summary>
        /// After construction this holds the TokenSetViewModel built in Init, typed as its base
        /// class.
        /// </summary>
        public BaseViewModel ViewModel { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public TokenSetForm(string productCode)
        {
            InitializeComponent();
            // The size is copied once, so Application.Current.MainWindow must already exist when
            // this runs.
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
            Init(productCode);
        }
        /// <summary>
        /// 数据初始化
        /// </summary>
        private void Init(string productCode)
        {
            ViewModel = CreateDealersSetViewModel(productCode);
            mainGrid.DataContext = ViewModel; 

        }

        /// <summary>
        /// 创建Token设置的ViewModel
        /// </summary>
        /// <returns></returns>

        private TokenSetViewModel CreateDealersSetViewModel(string productCode)
        {
            var viewModel = new TokenSetViewModel(productCode);
            // These subscriptions let the view model close this window itself, either on cancel or
            // after confirming.
            viewModel.CloseEvent += res_CloseEvent;
            viewModel.ConfirmEvent += res_ConfirmEvent;
            return viewModel;
        }

        /// <summary>
        /// 确认事件
        /// </summary>
        /// <param name="resModel"></param>
        private void res_ConfirmEvent(TokenSetResModel resModel)
        {
            // The result model is not read here; confirming only closes the window.
            this.Close();
        }

        #region CloeEvent
        /// <summary>      
        /// 关闭事件
        /// </summary>
        private void res_CloseEvent()
        {
            this.Close();
        }
        #endregion

        #region MouseEvent
        /// <summary>
        /// 关闭按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 鼠标拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }


        #endregion

        private void clientCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Top-row and numpad digits, Delete, Backspace, the arrow keys and the Ctrl keys pass
            // through unhandled.
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Delete || e.Key == Key.Back || e.Key == Key.Up || e.Key == Key.Down || e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                e.Handled = false;
            }
            else
            {
                // Every other key is blocked unless Control is the only modifier and the key is C,
                // V or A. So Ctrl+V pastes, while a plain B or Ctrl+Shift+V is swallowed.
                e.Handled = !((e.KeyboardDevice.Modifiers == ModifierKeys.Control) && ((e.Key == Key.C) || (e.Key == Key.V) || (e.Key == Key.A)));
            }
        }

    }
}
