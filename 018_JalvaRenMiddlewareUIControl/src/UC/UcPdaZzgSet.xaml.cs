/*
 * Wires a WPF control to its view model. Init gives the pager fixed page-size choices with 20
 * selected. It then builds the view model from the wait indicator and that same pager, and makes
 * it the data context of mainGrid so bindings under that grid resolve against it.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Collections.ObjectModel;
namespace JalvaRen.Middleware.UI.Control.UC
{
    public partial class UcPdaZzgSet
    {
        public UcPdaZzgSetViewModel ViewModel { get; set; }

        private IWaitCircle _waitCircle;

        public UcPdaZzgSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call after construction, because ucPageControl and mainGrid are only set once
        /// InitializeComponent has run.
        /// </summary>
        public void Init(IWaitCircle waitCircle)
        {
            ucPageControl.PageNumArray = new ObservableCollection<int>();
            ucPageControl.PageNumArray.Add(20);
            ucPageControl.PageNumArray.Add(40);
            ucPageControl.PageNumArray.Add(80);
            ucPageControl.PageNumArray.Add(100);
            ucPageControl.PageNumArray.Add(200);
            ucPageControl.PageNum = 20;
            _waitCircle = waitCircle;
            ViewModel = CreateDataBaseSetViewModel(waitCircle);
            mainGrid.DataContext = ViewModel;
        }

        private UcPdaZzgSetViewModel CreateDataBaseSetViewModel(IWaitCircle waitCircle)
        {
            return new UcPdaZzgSetViewModel(waitCircle, ucPageControl);
        }
    }
}
