/*
 * Builds the main menu's view model on a background thread and binds it to the main grid. A remote
 * call fetches the application functions enabled for the configured client. On the UI dispatcher,
 * that result decides which menu items are created and which product checks are registered in
 * NetworkCheckHelper.CheckProduct. It also starts the WCF status checks and, when
 * NetworkCheckHelper.GetTcpCheck allows it, the TCP status checks. If the call throws or returns a
 * code other than "0000", the user is shown a message and the view model is bound without menu
 * items.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Common.Component;
using JalvaRen.Middleware.Common.Component.Common.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.UCView;
using JalvaRen.WCF.RESTHelper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GoalSingleEventDispatcher = JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;

namespace JalvaRen.Middleware.UI.Control.UC
{
    /// <summary>
    /// UcMain.xaml 的交互逻辑
    /// </summary>
    public partial class UcMain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Assigned on the background thread in Init and then bound to mainGrid through the
        /// dispatcher, so it stays null until that thread finishes.
        /// </summary>
        private BaseViewModel _viewModel;
        public UcMain()
        {
            this.InitializeComponent();
            Init();

            this.Loaded += UcMain_Loaded;
        }

        private void UcMain_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #region Init
        private void Init()
        {
            // The remote call in CreateUcMainViewModel runs on a background thread so the
            // constructor returns without waiting for it; as a background thread it will not keep
            // the process alive on exit.
            Thread threadMain = new Thread(new ThreadStart(() =>
            {
                _viewModel = CreateUcMainViewModel();

                // DataContext belongs to a UI element, so it must be set through the dispatcher
                // rather than from the worker thread.
                this.Dispatcher.Invoke(new Action(() => { this.mainGrid.DataContext = _viewModel; }));
            }))
            { IsBackground = true };

            threadMain.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The remote call happens here and its errors are caught; every
        /// step that creates WPF objects (the view model with mainWindowWait, image brushes, menu
        /// items) happens inside Dispatcher.Invoke on the UI thread.
        /// </summary>
        private UcMainViewModel CreateUcMainViewModel()
        {

            DalvevioResult<List<GetApplicationFuncInfoResponse>> callRes = null;
            UcMainViewModel viewModel = null;
            try
            {
                var busiBoss = BusinessFactory.CreateBusinessBoss();
                // Convert.ToInt32 throws if ClientCode is not numeric; the catch below then leaves
                // callRes null, so the failure message further down is shown as well.
                callRes = busiBoss.NewGetApplicationFuncInfo(new GetApplicationFuncInfoRequest() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode) });

            }
            catch (Exception ex)
            {
                // The error is shown and logged, but execution continues so a view model is still
                // created and returned.
                MessageBox.Show(string.Format("创建系统设置视图模型异常[可以尝试重启助手试试],ex:{0}", ex.Message), "提示");
                LogWriter.Current.WriteEx(AllowLogType.Error, "获取资料异常!", ex);
            }

            // Dispatcher.Invoke is synchronous, so viewModel is assigned inside the lambda before
            // the return statement reads it.
            this.Dispatcher.Invoke(new Action(() =>
            {
                viewModel = new UcMainViewModel(mainWindowWait);

                // 创建菜单按钮
                List<MenuListBoxItemModel> modelList = new List<MenuListBoxItemModel>();

                ImageBrush imgBrushSystemSet = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/Img/left_SystemSet.png")));
                ImageBrush imgBrushPosPrint = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/Img/server.png")));
                ImageBrush imgBrushAdmin = new ImageBrush(new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/JalvaRen.Middleware.UI.Resources;component/Img/manage.png")));
                // Only a non-null result with code "0000" builds menu items; anything else takes
                // the message branch.
                if (callRes != null && callRes.code == "0000")
                {
                    //配置自助打印
                    #region 自助打印
                    var branchType = BusinessFactory.CreateBusinessBase().SelectBranchType(SystemSetConfigHelper.Current.SystemSetModel.Product.Code);
                    if (branchType == "1" || branchType == "0")
                    {
                        modelList.Add(CreateCommonSystemSetItemModel("管理员设置", typeof(UcCloudSupplyChainAdmin_NEW), imgBrushAdmin, imgBrushAdmin, mainWindowWait));
                    }

                    // The cloud supply V1_0 check needs only the function to be enabled (Status
                    // 1); each later check also requires a BaseAppConfigHelper entry for the
                    // current product code.
                    var comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.云供应链V1_0);
                    if (comRes != null && comRes.Status == 1)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.CloudSupply, true);
                    }
                    // Null when no config item matches the product code, which suppresses every
                    // check below except the cloud supply V1_0 one.
                    var baseAppconfigItem = BaseAppConfigHelper.Current.ConfigItems.Where(n => n.ProductCode == SystemSetConfigHelper.Current.SystemSetModel.Product.Code).FirstOrDefault();
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.点无通V1_0);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.ChangeCounter, true);
                    }
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.动态库自助打印);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.AtmCheck, true);
                    }
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.配置式自助打印);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.ConfigPrint, true);
                    }
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.自主系统);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.SelfSystem, true);
                    }
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.云供应链V2_8);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.Yunzgys28, true);
                    }
                    comRes = GetAppFuncInfoByKey(callRes.data, EnumFuncType.参数式自助打印);
                    if (comRes != null && comRes.Status == 1 && baseAppconfigItem != null)
                    {
                        NetworkCheckHelper.CheckProduct.Add(CheckProductType.ParamPrint, true);
                    }

                    // For product code "28", a branch type of "1" or "0" also enables the server
                    // settings item, even when the product is not in the PDA config.
                    bool is28wxm = false;
                    if (SystemSetConfigHelper.Current.SystemSetModel.Product.Code == "28")
                    {
                        if (branchType == "1" || branchType == "0")
                        {
                            is28wxm = true;
                        }
                    }
                    // The server settings item is added only if the current product code appears
                    // in the PDA config items, or if the product-28 case above applies.
                    if (PDAConfigHelper.Current.ConfigItems.Select(r => r.ProductCode)?.ToList().Contains(SystemSetConfigHelper.Current.SystemSetModel.Product.Code) == true || is28wxm == true)
                    {
                        modelList.Add(CreateCommonSystemSetItemModel("服务器设置", typeof(UcPdaConfigSet), imgBrushPosPrint, imgBrushPosPrint, mainWindowWait));
                        try
                        {
                            // A failure to restart the REST service is only logged at Debug level
                            // and does not stop menu creation.
                            RESTServiceHelper.Create().ReStartService();
                        }
                        catch (Exception ex)
                        {
                            LogWriter.Current.WriteText(AllowLogType.Debug, "启动服务失败", "ex:" + ex.Message + ex.StackTrace);
                        }
                    }

                    #endregion
                    // Always added, and always after the optional admin and server items, so the
                    // success branch never leaves modelList empty.
                    modelList.Add(CreateCommonSystemSetItemModel("系统管理", typeof(UcMainSystemSet), imgBrushSystemSet, imgBrushSystemSet));

                    // Status monitoring starts only after the function checks above have been
                    // registered, and the WcfCheckDuplexFinish event is dispatched right after the
                    // WCF check starts.
                    JalvaRen.Middleware.Business.WCFClient.AppStatusCheckHelper.Start();
                    GoalSingleEventDispatcher.EventDispatcher.Dispatch(SystemTurnIdHelper.WcfCheckDuplexFinish);
                    if (NetworkCheckHelper.GetTcpCheck())
                    {
                        JalvaRen.Middleware.Business.TCPClient.TcpStatusCheckHelper.Start();
                    }
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        viewModel.ItemList = new System.Collections.ObjectModel.ObservableCollection<MenuListBoxItemModel>(modelList);
                        if (modelList.Count > 1)
                        {
                            viewModel.SelectedItemModel = modelList[1];
                        }


                        // This line runs last, so the first item ends up selected; First() cannot
                        // throw here because the system management item is always in the list.
                        viewModel.SelectedItemModel = modelList.First();
                    }));
                }
                else
                {
                    // viewModel was already created above, so the caller still receives and binds
                    // a view model, but its ItemList is never assigned.
                    System.Windows.MessageBox.Show(string.Format("创建系统设置视图模型失败[可以尝试重启助手试试]"), "提示");
                }
            }));
            return viewModel;
        }

        /// <summary>
        /// Linear scan that returns the first entry whose FuncType matches, or null when there is
        /// none; callers treat null the same as a disabled function.
        /// </summary>
        private GetApplicationFuncInfoResponse GetAppFuncInfoByKey(List<GetApplicationFuncInfoResponse> datas, EnumFuncType funcType)
        {
            GetApplicationFuncInfoResponse response = null;

            foreach (var enumE in datas)
            {
                if (enumE.FuncType == funcType)
                {
                    return enumE;
                }
            }
            return response;
        }

        /// <summary>
        /// The same text is used for both the normal and pressed states; only the icon and colours
        /// can differ. The wait circle is optional, and the system management item is created
        /// without one.
        /// </summary>
        private MenuListBoxItemModel CreateCommonSystemSetItemModel(string normalText, Type contentType, System.Windows.Media.Brush normalIconBrush,
            System.Windows.Media.Brush pressedIconBrush, IWaitCircle waitCircle = null)
        {
            return new MenuListBoxItemModel()
            {
                WaitCircle = waitCircle,
                NormalText = normalText,
                PressedText = normalText,
                ContentAssembly = contentType,
                NormalIconBrush = normalIconBrush,
                PressedIconBrush = pressedIconBrush,
                NormalBackground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(66, 105, 179)), // 配制菜单
                NormalForground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(65, 69, 72)),//配制
                PressedForground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(65, 69, 72)),//配制
                PressedBackground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(191, 220, 246))//#FFBFDCF6   配制
            };
        }
        /// <summary>
        /// Follows InnerException down to the innermost exception and returns its message; for an
        /// exception "a" wrapping "b", the result is "b".
        /// </summary>
        public string GetInnerException(Exception ex)
        {
            if (ex.InnerException != null)
                return GetInnerException(ex.InnerException);
            return ex.Message;
        }

        #endregion
    }
}
