/*
 * Builds a DataBaseSetViewModel around the given wait circle at construction, exposes it as
 * ViewModel and binds it to mainGrid.
 */
using System.Windows;
using System.Windows.Controls;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// Interaction logic for UcDataBaseSet.xaml
    /// </summary>
    public partial class UcDataBaseSet : UserControl, IBaseView
    {
        public ConfigItemViewModel ViewModel
        {
            get;
            set;
        }

        public UcDataBaseSet(IWaitCircle waitCircle)
        {
            // Must run before Init, because mainGrid is created here and would still be null
            // otherwise.
            InitializeComponent();
            Init(waitCircle);
        }

        private void Init(IWaitCircle waitCircle)
        {
            ViewModel = CreateDataBaseSetViewModel(waitCircle);
            // Setting ViewModel again later does not change this data context.
            mainGrid.DataContext = ViewModel;
        }


        private DataBaseSetViewModel CreateDataBaseSetViewModel(IWaitCircle waitCircle)
        {
            return new DataBaseSetViewModel(waitCircle);
        }
    }
}
