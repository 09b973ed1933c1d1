/*
 * Builds the product-selection screen from the application's configured products. It sorts every
 * loaded config item into tab lists by ProductItemType, and certain product codes add extra TY
 * entries. The finished view model is bound to mainGrid. Its selection events switch to the
 * matching tab, and Shift+S reveals the XM tab.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.UCView;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcChooseProduct.xaml 的交互逻辑
    /// </summary>
    public partial class UcChooseProduct : System.Windows.Controls.UserControl, IBaseView
    {
        /// <summary>
        /// The property is declared as ConfigItemViewModel, but Init always stores a
        /// ChooseProductViewModel here. UserControl_PreviewKeyDown depends on that when it casts
        /// the value back.
        /// </summary>
        public ConfigItemViewModel ViewModel { get; set; }

        public UcChooseProduct()
        {
            InitializeComponent();
            Init();         
        }

        void Init()
        {
            ViewModel = CreateChoosePriductViewModel();
            mainGrid.DataContext = ViewModel;
        }

        /// <summary>
        /// The tab handlers are subscribed before the lists are filled. The lists are then built in
        /// ConfigItems order and only wrapped in ObservableCollections after the loop, so the bound
        /// collections are assigned once, fully populated.
        /// </summary>
        ChooseProductViewModel CreateChoosePriductViewModel()
        {
            ChooseProductViewModel viewModel = new ChooseProductViewModel() { IsEnabled = true };
            viewModel.CySelectedEvent += Res_CySelectedEvent;
            viewModel.LsSelectedEvent += Res_LsSelectedEvent;
            viewModel.ZmSelectedEvent += Res_ZmSelectedEvent;
            viewModel.XmSelectedEvent += Res_XmSelectedEvent;
            viewModel.TySelectedEvent += Res_TySelectedEvent;

            List<ProductItemModel> lsItems = new List<ProductItemModel>();
            List<ProductItemModel> cyItems = new List<ProductItemModel>();
            List<ProductItemModel> zmItems = new List<ProductItemModel>();
            List<ProductItemModel> tyItems = new List<ProductItemModel>();
            List<ProductItemModel> xmItems = new List<ProductItemModel>();

            foreach (BaseAppConfigItem item in BaseAppConfigHelper.Current.ConfigItems)
            {
                // Items whose IsLoad is not true are skipped entirely, including the extra TY
                // entries below.
                if (item.IsLoad == true)
                {
                    ImageBrush normalIconBrush = null;
                    // The icon URI comes straight from configuration and may be relative or
                    // absolute. A malformed ProductIconUrl makes the Uri constructor throw, which
                    // aborts building the whole control.
                    normalIconBrush = new ImageBrush(new BitmapImage(new Uri(item.ProductIconUrl, UriKind.RelativeOrAbsolute)));
                    if (item.ProductItemType == ProductItem.LS)
                    {
                        lsItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "", item.ProductName, normalIconBrush));
                        // Product code "27" adds a second LS entry with CodeExt "9", a fixed name
                        // and a packaged icon, alongside the item's normal entry.
                        if(item.ProductCode == "27"){
                            ImageBrush kmynBrush = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/ProductRes/ChooseProductType_KMYD10.png", UriKind.RelativeOrAbsolute)));
                            lsItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "9", "御鼎", kmynBrush));
                        }
                    }
                    else if (item.ProductItemType == ProductItem.CY)
                    {
                        cyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "", item.ProductName, normalIconBrush));
                    }
                    else if (item.ProductItemType == ProductItem.ZM)
                    {
                        zmItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "", item.ProductName, normalIconBrush));
                    }
                    else if (item.ProductItemType == ProductItem.XM)
                    {
                        xmItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "", item.ProductName, normalIconBrush));
                    }

                    //增加云蛙业态
                    if (item.ProductCode == "4")
                    {
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "1", "云蛙专卖", normalIconBrush));
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "2", "云蛙水果", normalIconBrush));
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "3", "云蛙食品", normalIconBrush));
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "4", "云蛙酒水", normalIconBrush));
                    }
                    else if (item.ProductCode == "21")
                    {
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "5", "云蛙母婴", normalIconBrush));
                    }
                    else if (item.ProductCode == "29")
                    {
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "6", "云蛙服饰", normalIconBrush));
                    }
                    else if (item.ProductCode == "19")
                    {
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "7", "云蛙烘焙", normalIconBrush));
                    }
                    else if (item.ProductCode == "18")
                    {
                        tyItems.Add(CreateCommonSystemSetItemModel(item.ProductCode, "8", "云鲸", normalIconBrush));
                    }
                }
            }

            viewModel.ItemListCy = new ObservableCollection<ProductItemModel>(cyItems);
            viewModel.ItemListLs = new ObservableCollection<ProductItemModel>(lsItems);
            viewModel.ItemListZm = new ObservableCollection<ProductItemModel>(zmItems);
            viewModel.ItemListTy = new ObservableCollection<ProductItemModel>(tyItems);
            viewModel.ItemListXm = new ObservableCollection<ProductItemModel>(xmItems);

            return viewModel;
        }

        /// <summary>
        /// These handlers select the tab that matches the category the view model reports as
        /// chosen.
        /// </summary>
        void Res_ZmSelectedEvent()
        {
            zmTabItem.IsSelected = true;
        }

        void Res_LsSelectedEvent()
        {
            lsTabItem.IsSelected = true;
        }

        void Res_CySelectedEvent()
        {
            cyTabItem.IsSelected = true;
        }

        void Res_TySelectedEvent()
        {
            tyTabItem.IsSelected = true;
        }

        void Res_XmSelectedEvent()
        {
            xmTabItem.IsSelected = true;
        }

        /// <summary>
        /// Plain entries pass an empty CodeExt, and only the extra entries carry a number. Every
        /// call creates a new BitmapImage for the checked background instead of sharing one.
        /// </summary>
        ProductItemModel CreateCommonSystemSetItemModel(string code, string codeExt, string normalText, Brush normalIconBrush)
        {
            return new ProductItemModel()
            {
                Code = code,
                CodeExt = codeExt,
                Text = normalText,
                NormalBackground = Brushes.White,
                CheckedBackground = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/ProductRes/SelectItemBackground.png", UriKind.RelativeOrAbsolute))),
                NormalIconBrush = normalIconBrush
            };
        }

        /// <summary>
        /// The check is made while a key is going down. Holding either Shift key with S sets
        /// IsXmVisibility to true, and nothing in this control sets it back to false.
        /// </summary>
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(Keyboard.IsKeyDown(Key.LeftShift)||Keyboard.IsKeyDown(Key.RightShift))
            {
                if(Keyboard.IsKeyDown(Key.S))
                    (ViewModel as ChooseProductViewModel).IsXmVisibility=true;
            }
        }
    }
}
