/*
 * Shows a draggable window for one customer id and supplier number, whose grid is bound to a
 * CloudSupplyBindingistFormViewModel. Both values are stored before the view model is created,
 * since the factory method passes them to it together with the window's wait indicator.
 */
using JalvaRen.Middleware.UI.Control.FormView;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.Form
{
    /// <summary>
    /// CloudSupplyBindingistForm.xaml 的交互逻辑
    /// </summary>
    public partial class CloudSupplyBindingistForm : Window
    {

        private CloudSupplyBindingistFormViewModel _viewModel;

        int custId;

        string supNo;

        public CloudSupplyBindingistForm(int custId , string supNo)
        {
            InitializeComponent();
            this.custId = custId;
            this.supNo = supNo;
            this._viewModel = CreateCloudSupplyBindingistFormViewModel();
            mainGrid.DataContext = this._viewModel;
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private CloudSupplyBindingistFormViewModel CreateCloudSupplyBindingistFormViewModel()
        {
            // Reads custId and supNo, so the constructor must assign them first.
            CloudSupplyBindingistFormViewModel viewModel = new CloudSupplyBindingistFormViewModel(this.mainWindowWait, custId, supNo);
            return viewModel;
        }
    }
}
