/*
 * Sets up a tab control whose child panels are chosen by the shop type in the current system
 * settings, passing them one shared wait indicator. The ucPdaZzgSet panel is always initialised.
 * Shop types "1" and "0" also show and initialise the Zf and Hy panels. Any other type hides the
 * Zf item and initialises only the Hy set.
 */
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Imp.Sys;
using System.Windows;
using System.Windows.Controls;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcZzgTabMain.xaml 的交互逻辑
    /// </summary>
    public partial class UcZzgTabMain : UserControl
    {
        IWaitCircle _waitCircle;
        public UcZzgTabMain(IWaitCircle waitCircle)
        {
            // Must run first, because it creates the named child controls that the lines below
            // use.
            this.InitializeComponent();
            _waitCircle = waitCircle;
            ucPdaZzgSet.Init(_waitCircle);
            if (SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "1" || SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopType == "0")
            {
                ucPdaZzgZfItem.Visibility = Visibility.Visible;
                ucPdaZzgZfSet.Init(_waitCircle);
                ucPdaZzgHySet.Init(_waitCircle);
                ucPdaZzgHyItem.Visibility = Visibility.Visible;
            }
            else
            {
                // In this branch ucPdaZzgHyItem's visibility is not set, so it keeps its XAML
                // value.
                ucPdaZzgZfItem.Visibility = Visibility.Collapsed;
                ucPdaZzgHySet.Init(_waitCircle);
            }
        }
    }
}
