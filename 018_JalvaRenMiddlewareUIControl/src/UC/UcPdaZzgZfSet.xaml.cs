/*
 * Binds a WPF control to its view model. Init stores the wait indicator and builds the view model
 * from it and the pager. It makes the view model the data context of mainGrid, and only then gives
 * the pager its page-size choices with 20 selected.
 */
using System.Collections.ObjectModel;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// Interaction logic for UcPdaZzgZfSet.xaml
    /// </summary>
    public partial class UcPdaZzgZfSet
    {
        public UcPdaZzgZfSetViewModel ViewModel { get; set; }

        private IWaitCircle _waitCircle;

        public UcPdaZzgZfSet()
        {
            InitializeComponent();
        }

        public void Init(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            ViewModel = CreateUcPdaZzgZfSetViewModel(waitCircle);
            mainGrid.DataContext = ViewModel;
            // These steps run after the view model was handed the pager, so its constructor still
            // sees the pager's earlier page-size list and size.
            ucPageControl.PageNumArray = new ObservableCollection<int>();
            ucPageControl.PageNumArray.Add(20);
            ucPageControl.PageNumArray.Add(40);
            ucPageControl.PageNumArray.Add(80);
            ucPageControl.PageNumArray.Add(100);
            ucPageControl.PageNumArray.Add(200);
            ucPageControl.PageNum = 20;
        }

        private UcPdaZzgZfSetViewModel CreateUcPdaZzgZfSetViewModel(IWaitCircle waitCircle)
        {
            return new UcPdaZzgZfSetViewModel(waitCircle, ucPageControl);
        }
    }
}
