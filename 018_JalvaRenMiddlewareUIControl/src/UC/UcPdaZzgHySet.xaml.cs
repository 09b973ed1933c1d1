/*
 * Binds the PDA ZzgHy settings view to a UcPdaZzgHySetViewModel. The parameterless constructor
 * only builds the UI, and Init must follow to create the view model around the wait indicator and
 * make it mainGrid's data context.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcPdaZzgHySet.xaml 的交互逻辑
    /// </summary>
    public partial class UcPdaZzgHySet : UserControl
    {
        IWaitCircle _waitCircle;
        public UcPdaZzgHySetViewModel ViewModel { get; set; }

        public UcPdaZzgHySet()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Each call replaces ViewModel and the grid's data context with a new instance.
        /// </summary>
        public void Init(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            this.ViewModel = CreateUcPdaZzgHySetViewModel(waitCircle);
            mainGrid.DataContext = this.ViewModel;
        }

        private UcPdaZzgHySetViewModel CreateUcPdaZzgHySetViewModel(IWaitCircle waitCircle)
        {
            UcPdaZzgHySetViewModel viewModel = new UcPdaZzgHySetViewModel(waitCircle);
            return viewModel;
        }

    }
}
