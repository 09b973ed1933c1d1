/*
 * Shows the ucPdaZzgZfItem tab and initializes its ucPdaZzgZfSet content with the wait indicator
 * only when the shop's configured ShopType is "1" or "0". For any other type the tab is collapsed
 * and ucPdaZzgZfSet.Init is never called.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcPdaTabMain.xaml 的交互逻辑
    /// </summary>
    public partial class UcPdaTabMain : UserControl
    {
        private IWaitCircle _waitCircle;

        public UcPdaTabMain(IWaitCircle waitCircle)
        {
            InitializeComponent();
            this._waitCircle = waitCircle;
            if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "1" || SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "0")
            {
                this.ucPdaZzgZfItem.Visibility = Visibility.Visible;
                // Init runs only on this branch, so ucPdaZzgZfSet stays uninitialized while its
                // tab is collapsed.
                this.ucPdaZzgZfSet.Init(this._waitCircle);
            }
            else
            {
                this.ucPdaZzgZfItem.Visibility = Visibility.Collapsed;
            }
        }
    }
}
