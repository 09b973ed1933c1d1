/*
 * Window code-behind that displays a NoNetWorkViewModel. Init stores the model and makes it
 * mainGrid's DataContext. Pressing the left button on the grid drags the window, and the minimize
 * button minimizes it. The close button closes the application's main window rather than calling
 * Close on this instance.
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
            // Bindings inside mainGrid resolve against this model, so call Init after
            // construction; until then they have no source.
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
