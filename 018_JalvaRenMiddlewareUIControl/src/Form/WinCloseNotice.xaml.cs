/*
 * Modal dialog, sized to the main window, that asks what closing should do. Confirm sets
 * DialogResult true and records the chosen radio button in ResType and the checkbox state in
 * IsNotNotice. Cancel sets DialogResult false. The caller reads these properties after ShowDialog
 * returns.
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
    /// WinCloseNotice.xaml 的交互逻辑
    /// </summary>
    public partial class WinCloseNotice : Window
    {
        public WinCloseNotice()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.Width = Application.Current.MainWindow.Width;
            this.Height = Application.Current.MainWindow.Height;
        }

        public CloseNoticeType ResType { get; set; }

        public bool IsNotNotice { get; set; }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult needs the window to have been opened with ShowDialog. The choice
            // properties are set in this same handler, so they are ready when the caller reads
            // them.
            this.DialogResult = true;
            // If neither radio button is checked, ResType keeps its current value, the enum
            // default on a new window.
            if (rbClose.IsChecked == true)
                ResType = CloseNoticeType.Close;
            else if (rbMinShow.IsChecked == true)
                ResType = CloseNoticeType.MinShow;
            IsNotNotice = (bool)cbIsNotice.IsChecked;
            Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            Close();
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
