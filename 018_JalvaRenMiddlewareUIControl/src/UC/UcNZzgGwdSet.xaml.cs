/*
 * Sets up a paged view whose grid binds to a view model. The constructor only loads the XAML, so
 * ViewModel and the grid's DataContext stay unset until Init runs. Init hands the wait indicator
 * and page control to the view model, then fills the page-size choices.
 */
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.UI.Control.UCView;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcNZZGGWDSet.xaml 的交互逻辑
    /// </summary>
    public partial class UcNZzgGwdSet
    {
        private IWaitCircle _waitCircle;

        public UCView.UcNZzgGwdSetViewModel ViewModel { get; set; }

        public UcNZzgGwdSet()
        {
            InitializeComponent();

        }

        public void Init(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            ViewModel = CreateUcNZzgGwdSetViewModel(waitCircle);
            mainGrid.DataContext = ViewModel;

            // Each Init call replaces the page-size options with a fresh collection.
            ucPageControl.PageNumArray = new System.Collections.ObjectModel.ObservableCollection<int>();
            ucPageControl.PageNumArray.Add(20);
            ucPageControl.PageNumArray.Add(40);
            ucPageControl.PageNumArray.Add(80);
            ucPageControl.PageNumArray.Add(100);
            ucPageControl.PageNumArray.Add(200);
            // The default page size of 20 is the first listed option.
            ucPageControl.PageNum = 20;

        }
        private UcNZzgGwdSetViewModel CreateUcNZzgGwdSetViewModel(IWaitCircle waitCircle)
        {
            return new UcNZzgGwdSetViewModel(waitCircle, ucPageControl);
        }
    }
}
