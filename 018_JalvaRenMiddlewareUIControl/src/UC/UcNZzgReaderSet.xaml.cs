/*
 * A WPF user control whose view model is created only when Init is called. Init keeps the
 * wait-circle object, builds a UcNZzgReaderSetViewModel from it, and binds that model to mainGrid.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.UI.Control.UCView;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// 诺泽固定阅读器控件
    /// </summary>
    public partial class UcNZzgReaderSet : System.Windows.Controls.UserControl
    {
        private IWaitCircle _waitCircle;
        public  UcNZzgReaderSetViewModel ViewModel { get; set; }
            /// <summary>
            /// Both constructors only load the XAML, so ViewModel stays null until Init runs.
            /// </summary>
            public UcNZzgReaderSet()
            {   
                this.InitializeComponent();
            }
            public UcNZzgReaderSet(IWaitCircle waitCircle)
            {
                this.InitializeComponent();
            }
        
        /// <summary>
       /// 初始化方法
        /// </summary>
        /// <param name="waitCircle">遮罩对象</param>
            public void Init(IWaitCircle waitCircle)
            {
                _waitCircle = waitCircle;
                this.ViewModel =CreateUcNZzgReaderSetViewModel(waitCircle);
                // Setting DataContext on mainGrid lets bindings inside that grid resolve against
                // the new view model.
                this.mainGrid.DataContext = this.ViewModel;
            }
            private UcNZzgReaderSetViewModel CreateUcNZzgReaderSetViewModel(IWaitCircle waitCircle) 
            {
                return new UcNZzgReaderSetViewModel(waitCircle);
            }
    }
}
