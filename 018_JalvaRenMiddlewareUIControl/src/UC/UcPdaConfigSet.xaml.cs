/*
 * Hosts the PDA configuration view: Init builds a PdaConfigSetViewModel around the given wait
 * indicator and makes it the data context of pdaSetMainGrid, and the load handler then calls the
 * view model's OnLoad. Two click handlers open a hyperlink's target and copy the service text to
 * the clipboard.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcPdaConfigSet.xaml 的交互逻辑
    /// </summary>
    public partial class UcPdaConfigSet : UserControl
    {
        IWaitCircle _waitCircle;
        public PdaConfigSetViewModel ViewModel { get; set; }

        /// <summary>
        /// This constructor leaves ViewModel null, so Init must be called before the control loads,
        /// or onLoad throws NullReferenceException.
        /// </summary>
        public UcPdaConfigSet()
        {
            InitializeComponent();
        }

        public UcPdaConfigSet(IWaitCircle WaitCircle)
        {
            InitializeComponent();
            Init(WaitCircle);
        }

        void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var hl = sender as Hyperlink;
                // Any failure here, including a sender that is not a Hyperlink or has no
                // NavigateUri, is caught and logged below rather than propagated.
                LogWriter.Current.WriteText(AllowLogType.Pda, "Hyperlink_Click link.NavigateUri.AbsoluteUri:", hl.NavigateUri.AbsoluteUri);

                Process.Start(new ProcessStartInfo(hl.NavigateUri.AbsoluteUri));
            }
            catch (System.Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Pda, "Hyperlink_Click!", ex);
            }
        }

        public void Init(IWaitCircle waitCircle)
        {
            _waitCircle = waitCircle;
            this.ViewModel = CreateDataBaseSetViewModel(waitCircle);
            pdaSetMainGrid.DataContext = this.ViewModel;
        }


        private PdaConfigSetViewModel CreateDataBaseSetViewModel(IWaitCircle waitCircle)
        {
            PdaConfigSetViewModel viewModel = new PdaConfigSetViewModel(waitCircle);

            return viewModel;

        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Click handlers run on the UI thread, so this Invoke executes synchronously. Blank or
            // whitespace-only text leaves the clipboard unchanged.
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (string.IsNullOrWhiteSpace(txtService.Text))
                {
                    return;
                }

                Clipboard.SetDataObject(this.txtService.Text);
                return;
            }));
        }

        private void onLoad(object sender, RoutedEventArgs e)
        {
            this.ViewModel.OnLoad();
        }


    }
}
