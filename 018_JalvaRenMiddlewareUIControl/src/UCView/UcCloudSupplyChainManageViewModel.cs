/*
 * A WPF view model that pages through cloud supply-chain suppliers and marks each row as bound or
 * unbound by matching its supplier number against a user list fetched for the current client code.
 * Loading starts from the tab-selected event registered in the constructor, from the enter
 * (search) command, or from the paging control's turn-page command. Each of these refreshes
 * userList and then calls SetValue, which reads the page size and clears the rows on the UI
 * thread, queries inside the wait circle, and fills ManageInfoItemList back through the
 * Dispatcher. Row commands create authorization or QR codes, unbind a supplier or open a detail
 * form, and closing a code dialog reloads through the paging control's flush command.
 */
using JalvaRen.Middleware.Common.Component.Common.Imp.GoalSingleEventDispatcher;
using JalvaRen.Middleware.Common.Component.Common.Model;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UC;
using JalvaRen.Middleware.Business.Data.Factory;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcCloudSupplyChainManageViewModel : BaseViewModel
    {
        #region 字段定义
        /// <summary>
        /// 等待圈
        /// </summary>
        IWaitCircle _waitCircle;
        /// <summary>
        /// 分页控件
        /// </summary>
        UcPageControl _ucPageControl;
        #endregion

        #region 构造函数
        /// <summary>
        /// The wait circle wraps the slow queries, and the paging control supplies the page size
        /// and receives the total row count.
        /// </summary>
        public UcCloudSupplyChainManageViewModel(IWaitCircle waitCircle, UcPageControl ucPageControl)
        {
            _waitCircle = waitCircle;

            // Searching always restarts at page 1, since OnSearchCommand calls SetValue(1).
            EnterCommand = new SimpleCommand(OnSearchCommand);
            this.TurnPageCommand = new SimpleCommand(OnTurnPageCommand);

            _ucPageControl = ucPageControl;

            // Wraps OnLoad so the event dispatcher can call it when the manage tab item is
            // selected.
            EventTurnMethod model13 =
                new EventTurnMethod(
                    new Action(OnLoad)
                    , null
                    , true);

            // Registration happens once per instance, so every dispatch of this event id runs
            // OnLoad on this view model.
            EventDispatcher.RegistEvent(new List<EventDispatchItem>() { new EventDispatchItem((SystemTurnIdHelper.CloudSupplyChainTabItemSelected_Manage), new List<EventTurnMethod>() { model13 }) });

        }
        #endregion

        #region 属性

        public ICommand EnterCommand { get; set; }

        public ICommand TurnPageCommand { get; set; }

        /// <summary>
        /// A plain field with no change notification, null until the first response with code
        /// "0000"; SetValue treats null as "no supplier is bound".
        /// </summary>
        public List<userinfo> userList;

        /// <summary>
        /// 授权列表
        /// </summary>
        private ObservableCollection<CloudSupplyChainManageTableModel> _manageInfoItemList = new ObservableCollection<CloudSupplyChainManageTableModel>();
        /// <summary>
        /// SetValue clears and refills the backing collection in place rather than replacing it, so
        /// the view gets item-level notifications, not this property's change event.
        /// </summary>
        public ObservableCollection<CloudSupplyChainManageTableModel> ManageInfoItemList
        {
            get { return _manageInfoItemList; }
            set { _manageInfoItemList = value; base.OnPropertyChanged("ManageInfoItemList"); }
        }

        private string _searchText;
        /// <summary>
        /// 搜索条件
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; base.OnPropertyChanged("SearchText"); }
        }
        /// <summary>
        /// 每页面显示的行数
        /// </summary>
        private int? _pageNum = 0;
        /// <summary>
        /// SetValue takes its page size from the paging control's PageNum, not from this property.
        /// </summary>
        public int? PageNum
        {
            get { return _pageNum; }
            set { _pageNum = value; base.OnPropertyChanged("PageNum"); }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        private int _allPageNum;
        public int AllPageNum
        {
            get { return _allPageNum; }
            set { _allPageNum = value; base.OnPropertyChanged("AllPageNum"); }
        }

        #endregion

        #region 命令

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="paramer"></param>
        private void OnSearchCommand(object paramer)
        {

            // The client code must be numeric: Convert.ToInt32 throws a FormatException here, and
            // this method has no try block.
            string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            var responseModel = BusinessFactory.CreateCloudSupply().GetSupplyListByCust(Convert.ToInt32(shopCode), "1");
                // Only "0000" counts as success; on any other code userList keeps its previous
                // contents, so binding flags may reflect an older list.
                if (responseModel.code == "0000")
                {
                    this.userList = responseModel.data;
                }
            SetValue(1);
        }

        /// <summary>
        /// The page number is passed straight to SelectSupInfo, with the first page requested as 1;
        /// setTotalCount is false when paging, so the control's total is only rewritten on a fresh
        /// load.
        /// </summary>
        public void SetValue(int page, bool setTotalCount = true)
        {
            int pageSize = 0;
            // Dispatcher.Invoke is synchronous, so pageSize is read and the list cleared before
            // the wait-circle work begins; PageNum.Value throws if the control's PageNum is null.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                pageSize = _ucPageControl.PageNum.Value;
                _manageInfoItemList.Clear();
            }));
            _waitCircle.BeginExecute(() =>
            {

                int total = 0;
                try
                {
                    // A null or empty search text is sent as "", and total is filled through the
                    // ref argument with the full match count, not the page's row count.
                    var supList = BusinessFactory.CreateCloudSupply().SelectSupInfo(SearchText == null || SearchText == "" ? "" : SearchText, pageSize, page, ref total);
                  
               

                        // Rows are added through the Dispatcher because the collection is bound to
                        // the view.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                if (setTotalCount)
                                {
                                    _ucPageControl.TotalCount = total;
                                }
                               
                                    foreach (var item in supList)
                                    {
                                        // A row is bound when any user's UserNo equals the
                                        // supplier's SupNo: with users "S01" and "S03", supplier
                                        // "S01" gets IsBinding true and "S02" gets false.
                                        if (userList != null && userList.Where(a => (a.UserNo == item.SupNo)).Count() > 0)
                                        {
                                            // Both branches wire the same four commands and differ
                                            // only in IsBinding; LookBindingItemCommand runs
                                            // OnUnBindingItemCommand, which opens the binding
                                            // detail form.
                                            _manageInfoItemList.Add(new CloudSupplyChainManageTableModel()
                                            {
                                                IsBinding = true,
                                                SupplierCode = item.SupNo,
                                                SupplierName = item.SupName,
                                                Buyer = item.OperName,
                                                SupMan = item.SupMan,
                                                GrantCodeCommand = new SimpleCommand(this.OnGrantCodeCommand),
                                                UnBindingCommand = new SimpleCommand(this.OnUnBindingCommand),
                                                WeiXinBindingCommand = new SimpleCommand(this.OnWeiXinBindingCommand),
                                                LookBindingItemCommand = new SimpleCommand(this.OnUnBindingItemCommand)
                                            });
                                        }
                                        else
                                        {
                                            _manageInfoItemList.Add(new CloudSupplyChainManageTableModel()
                                            {
                                                IsBinding = false,
                                                SupplierCode = item.SupNo,
                                                SupplierName = item.SupName,
                                                Buyer = item.OperName,
                                                SupMan = item.SupMan,
                                                GrantCodeCommand = new SimpleCommand(this.OnGrantCodeCommand),
                                                UnBindingCommand = new SimpleCommand(this.OnUnBindingCommand),
                                                WeiXinBindingCommand = new SimpleCommand(this.OnWeiXinBindingCommand),
                                                LookBindingItemCommand = new SimpleCommand(this.OnUnBindingItemCommand),
                                            });
                                        }
                                    }
                                    

                            }));
                    
                   
                }
                catch (Exception ex)
                {
                    // A failed query leaves the list empty, because it was cleared before the
                    // query ran.
                    MsgAlertBox.Alert("提示", string.Format("设置值异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "SetValue异常!", ex);

                }
            });
        }
        /// <summary>
        /// 邀请码授权
        /// </summary>
        /// <param name="paramer"></param>
        void OnGrantCodeCommand(object paramer)
        {
            // If the parameter is not a row model, model is null and the first use of
            // model.SupplierCode throws inside the try, so the user sees the generic invite-code
            // alert.
            CloudSupplyChainManageTableModel model = paramer as CloudSupplyChainManageTableModel;
            // clientId comes from ClientInfoSet while shopCode comes from ShopInfoSet; both are
            // sent with the code request.
            string clientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
            try
            {
                // The "AuthCode" kind asks for an invite code, and its data is handed to
                // GrantCodeForm as is.
                var codeResult = BusinessFactory.CreateCloudSupply().CreateQrCode(Convert.ToInt32(clientId), "AuthCode", model.SupplierCode, model.SupplierName, "2", model.Buyer, model.SupMan, shopCode);
                if (codeResult.code == "0000")
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        GrantCodeForm grantform = new GrantCodeForm();
                        // The handler is attached before ShowDialog, which blocks until the form
                        // closes, so the close refresh cannot be missed.
                        grantform.CloseEvent += Form_CloseEvent1;
                        grantform.Owner = Application.Current.MainWindow;
                        grantform.SetGrantCode(codeResult.data, model.SupplierCode, model.SupplierName);
                        grantform.ShowDialog();
                    }));
                }
                else
                {
                    MsgAlertBox.Alert("提示", codeResult.msg);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Current.WriteEx(AllowLogType.Error, "生成邀请码异常", ex);
                MsgAlertBox.Alert("提示", "生成邀请码异常!");
            }
        }
        /// <summary>
        /// Refreshes userList before flushing, so a supplier bound through the invite code shows as
        /// bound after the reload.
        /// </summary>
        private void Form_CloseEvent1()
        {
            string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
            var responseModel = BusinessFactory.CreateCloudSupply().GetSupplyListByCust(Convert.ToInt32(shopCode), "1");
            if (responseModel.code == "0000")
            {
                this.userList = responseModel.data;
            }
            // Reloads the current view through the paging control rather than calling SetValue
            // directly.
            this._ucPageControl.FlushCommand.Execute(null);
        }
        /// <summary>
        /// 解绑
        /// </summary>
        /// <param name="paramer"></param>
        void OnUnBindingCommand(object paramer)
        {
            // The unbind request runs inside the wait circle.
            _waitCircle.BeginExecute(() =>
            {
                string clientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                CloudSupplyChainManageTableModel parameItem = paramer as CloudSupplyChainManageTableModel;

                
                var responseModel = BusinessFactory.CreateCloudSupply().UnBingingAuthorBySupply(Convert.ToInt32(clientId), parameItem.SupplierCode, "2", shopCode);
                if (responseModel.code == "0000")
                {
                    MsgAlertBox.Alert("提示", "解绑成功!");
                    // On success the user list is fetched again and the table reloads from page 1,
                    // starting a second wait-circle run from inside this one.
                    OnSearchCommand(null);
                }
                else
                {
                    MsgAlertBox.Alert("提示", "解绑失败!");
                }
                
            });
        }

        /// <summary>
        /// 字节流转换图片
        /// </summary>
        /// <param name="byteArray"></param>
        /// <returns></returns>
        public static System.Windows.Media.Imaging.BitmapImage ByteArrayToBitmapImage(byte[] byteArray)
        {
            // Returns null instead of throwing for undecodable bytes or a null array, because the
            // MemoryStream constructor's ArgumentNullException is caught as well.
            System.Windows.Media.Imaging.BitmapImage objBitmapImage = null;

            try
            {
                objBitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                objBitmapImage.BeginInit();
                objBitmapImage.StreamSource = new System.IO.MemoryStream(byteArray);
                objBitmapImage.EndInit();
            }
            catch
            {
                objBitmapImage = null;
            }

            return objBitmapImage;
        }

        /// <summary>
        /// 微信绑定
        /// </summary>
        /// <param name="paramer"></param>
        void OnWeiXinBindingCommand(object paramer)
        {
            this._waitCircle.BeginExecute(() =>
            {
                CloudSupplyChainManageTableModel model = paramer as CloudSupplyChainManageTableModel;
                string clientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;
                string shopCode = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                // The "QrCode" kind returns in data an address that is downloaded below as the QR
                // image.
                var codeResult = BusinessFactory.CreateCloudSupply().CreateQrCode(Convert.ToInt32(clientId), "QrCode", model.SupplierCode, model.SupplierName, "2", model.Buyer, model.SupMan, shopCode);
                if (codeResult.code == "0000")
                {
                    ScanCodeForm scanCodeFrom = null;

                    // The form is created through the Dispatcher because WPF windows belong to the
                    // thread that creates them.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        scanCodeFrom = new ScanCodeForm();
                    }));

                    // The image is downloaded in a separate task started before the dialog opens,
                    // so the dialog can appear at once and show the image when it arrives.
                    Task t1 = new Task(() =>
                    {
                        System.Net.WebClient desktopDimension = new System.Net.WebClient();
                        desktopDimension.Credentials = System.Net.CredentialCache.DefaultCredentials;
                        byte[] pageData = desktopDimension.DownloadData(codeResult.data);
                        // This Invoke is processed by the modal dialog's message loop while
                        // ShowDialog blocks, so SetImg reaches the open form.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            System.Windows.Media.Imaging.BitmapImage bmpCode1 = ByteArrayToBitmapImage(pageData);
                            scanCodeFrom.SetImg(bmpCode1);

                        }));
                    });
                    t1.Start();
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                        {

                            // Closing this form only flushes the paging control; unlike the
                            // invite-code form's handler, it does not fetch userList again.
                            scanCodeFrom.CloseEvent += Form_CloseEvent;
                            scanCodeFrom.Owner = Application.Current.MainWindow;
                            scanCodeFrom.SetOrganSet(model.SupplierCode, model.SupplierName);
                            scanCodeFrom.ShowDialog();
                        }));
                }
                else
                {
                    MsgAlertBox.Alert("提示", codeResult.msg);
                }
            });
        }

        /// <summary>
        /// 查看绑定详情
        /// </summary>
        /// <param name="paramer"></param>
        void OnUnBindingItemCommand(object paramer)
        {
            // A null or non-row parameter is ignored, and the detail form opens modally without
            // the wait circle.
            CloudSupplyChainManageTableModel model = paramer as CloudSupplyChainManageTableModel;
            if (model != null)
            {
                CloudSupplyBindingistForm SaleConfigForm = new CloudSupplyBindingistForm(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), model.SupplierCode);
                SaleConfigForm.Owner = Application.Current.MainWindow;
                SaleConfigForm.ShowDialog();
            }
        }


        void Form_CloseEvent()
        {
            this._ucPageControl.FlushCommand.Execute(null);
        }

        /// <summary>
        /// 翻页事件
        /// </summary>
        /// <param name="paramer"></param>
        void OnTurnPageCommand(object paramer)
        {
            // Only a PageParamModel is handled; any other parameter does nothing.
            PageParamModel parameItem = paramer as PageParamModel;
            if (parameItem != null)
            {
                string clientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;

                    var responseModel = BusinessFactory.CreateCloudSupply().GetSupplyListByCust(Convert.ToInt32(clientId), "1");
                    if (responseModel.code == "0000")
                    {
                        this.userList = responseModel.data;
                    }
                // Passing false keeps the control's total count while moving between pages.
                this.SetValue(parameItem.CurPageNum, false);
            }
        }

        /// <summary>
        /// Runs the same steps as a search: refresh the bound-user list, then load page 1 and reset
        /// the total.
        /// </summary>
        void OnLoad()
        {
            string clientId = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode;

                var responseModel = BusinessFactory.CreateCloudSupply().GetSupplyListByCust(Convert.ToInt32(clientId), "1");
                if (responseModel.code == "0000")
                {
                    this.userList = responseModel.data;
                }
            SetValue(1);
        }
        #endregion


    }
}
