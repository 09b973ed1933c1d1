/*
 * Wires a paging control to a view model: Init sets five page sizes, builds the view model from
 * the wait circle and that control, then binds it to the main grid.
 */
using System.Windows.Controls;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;

namespace JalvaRen.Middleware.UI.Control.UC {
    public partial class UcZzgZfSet : UserControl {
        private IWaitCircle _waitCircle;

        public UcPdaZzgZfSetViewModel ViewModel { get; set; }

        public UcZzgZfSet() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must be called after construction; until then ViewModel is null and the grid has no data
        /// context.
        /// </summary>
        public void Init(IWaitCircle waitCircle) {
            this.ucPageControl.PageNumArray = new System.Collections.ObjectModel.ObservableCollection<int>();
            this.ucPageControl.PageNumArray.Add(20);
            this.ucPageControl.PageNumArray.Add(40);
            this.ucPageControl.PageNumArray.Add(80);
            this.ucPageControl.PageNumArray.Add(100);
            this.ucPageControl.PageNumArray.Add(200);
            // Starts at 20, the first listed size.
            this.ucPageControl.PageNum = 20;
            this._waitCircle = waitCircle;
            this.ViewModel = CreateUcPdaZzgZfSetViewModel(waitCircle);
            this.mainGrid.DataContext = this.ViewModel;
        }


        UcPdaZzgZfSetViewModel CreateUcPdaZzgZfSetViewModel(IWaitCircle waitCircle) {
            // Receives the paging control itself, already given its page sizes.
            return new UCView.UcPdaZzgZfSetViewModel(waitCircle, this.ucPageControl);
        }
    }
}
