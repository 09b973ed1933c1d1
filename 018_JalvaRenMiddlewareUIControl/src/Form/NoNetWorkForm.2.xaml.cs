/*
 * Code-behind for a window that presents a NoNetWorkViewModel. Init binds the given model to
 * mainGrid. A left-button press on the grid drags the window, and the minimize button minimizes
 * it. The close button closes Application.Current.MainWindow, which is this form only when it is
 * the application's main window.
 */
using JalvaRen.Middleware.UI.Control.UCView;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// NoNetWorkForm.xaml 的交互逻辑
    /// </summary>
    public partial class NoNetWorkForm : Window
    {

        public NoNetWorkViewModel model;

        public NoNetWorkForm()
        {
            this.InitializeComponent();
            
        }

        public void Init(NoNetWorkViewModel vm)
        {
            model = vm;
            // The constructor leaves mainGrid without a DataContext, so its bindings stay empty
            // until Init runs.
            mainGrid.DataContext = this.model;
        }

        
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }


        /// <summary>
        /// 窗口按钮--最小化
        /// </summary> 
        private void minBtn_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {            
            Application.Current.MainWindow.Close();           
        }
        
    }
}
