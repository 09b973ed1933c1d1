/*
 * Hosts a DealersSetViewModel in a draggable window whose grid is bound to it. The view model's
 * close event always closes the window, while its confirm event closes it only when the returned
 * result reports success, so a failed confirm leaves the dialog open for another try.
 */
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.FormView;
using System.Windows;
using System.Windows.Input;


namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// DealersSetForm.xaml 的交互逻辑
    /// </summary>
    public partial class DealersSetForm : Window
    {
        public BaseViewModel ViewModel { get; set; }
        public DealersSetForm()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            this.ViewModel = this.CreateDealersSetViewModel();
            this.mainGrid.DataContext = this.ViewModel;
        }
        private DealersSetViewModel CreateDealersSetViewModel()
        {
            var viewModel = new DealersSetViewModel();
            viewModel.CloseEvent += this.res_CloseEvent;
            viewModel.ConfirmEvent += this.res_ConfirmEvent;

            return viewModel;
        }
        /// <summary>
        /// When ResVal is false the window stays open.
        /// </summary>
        private void res_ConfirmEvent(DealersSetResModel resModel)
        {
            if (resModel.ResVal)
                this.Close();
        }
        private void res_CloseEvent()
        {
            this.Close();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
