/*
 * Backs a WPF settings view that loads and saves a shop's cashier, POS number and FhIsOpen flag,
 * switches the GwdIsOpen flag, and lists, pages, adds and deletes bagsiteminfo records through
 * ZzgConfigInfoRemote. The remote calls run inside the wait circle's BeginExecute. Results go back
 * to bound collections and properties through Application.Current.Dispatcher.Invoke, so bound
 * controls are changed on their own thread. Each request names the shop by the configured shop
 * code and by the client code converted to int, and a response code of "0000" counts as success.
 * The constructor runs Init and then loads the first page of bag items, so it needs both the wait
 * circle and the page control. The view reaches this class through the ICommand properties and
 * through the drop-down and toggle properties, whose setters start loads or saves.
 */
namespace JalvaRen.Middleware.UI.Control.UCView
{
    using JalvaRen.Middleware.Business.PDA.Remote;
    using JalvaRen.Middleware.Common.Component.SupportComponet;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
    using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
    using JalvaRen.Middleware.Common.Imp.Base;
    using JalvaRen.Middleware.Common.Imp.Sys;
    using JalvaRen.Middleware.Model.Data.UI;
    using JalvaRen.Middleware.Model.PDA;
    using JalvaRen.Middleware.UI.Control.Form;
    using JalvaRen.Middleware.UI.Control.UC;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// View model for the Zzg settings view. The cashier, POS code and bag item collections are
    /// bound to the view and are replaced or refilled only on the dispatcher thread.
    /// </summary>
    public class UcPdaZzgSetViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing value for FhIsOpen. Init loads it from the server's ZzgFhOpen.Val, and
        /// OnSaveCommand sends it back alongside the posinfo.
        /// </summary>
        private bool _fhIsOpen;
        /// <summary>
        /// Shared by GwdIsOpen, whose setter also saves to the server, and by GwdIsOpenNotEvent,
        /// which only raises the change notification.
        /// </summary>
        private bool _gwdIsOpen;
        private bool _isCashierDropDownOpen;
        private bool _isPosCodeDropDownOpen;
        private int _allPageNum;
        /// <summary>
        /// Every remote call runs through its BeginExecute, so a null value fails on the first call
        /// made from the constructor.
        /// </summary>
        private IWaitCircle _iWaitCircle;
        private ObservableCollection<BagsiteminfoUiData> _bagsiteminfoList = new ObservableCollection<BagsiteminfoUiData>();
        private ObservableCollection<PdaCashierModel> _pdaCashierList = new ObservableCollection<PdaCashierModel>();
        private ObservableCollection<PdaPosCodeModel> _pdaPosCodeList = new ObservableCollection<PdaPosCodeModel>();
        private PdaCashierModel _pdaCashierSelectedItem;
        private PdaPosCodeModel _pdaPosCodeSelectedItem;
        private int? _pageNum = 0;
        /// <summary>
        /// Supplies the page size (its PageNum) for the first-page query and receives TotalCount
        /// from that query. Dereferenced in the constructor, so it must not be null.
        /// </summary>
        private UcPageControl _ucPageControl;

        /// <summary>
        /// Both parameters default to null, but Init and OnGWDFlushCommand dereference them at
        /// once. Callers must pass real instances or construction throws. The commands are wired
        /// before Init runs.
        /// </summary>
        public UcPdaZzgSetViewModel(IWaitCircle waitCircle = null, UcPageControl ucPageControl = null)
        {
            this._iWaitCircle = waitCircle;
            this._ucPageControl = ucPageControl;
            this.FlushCommand = new SimpleCommand(new Action<object>(this.OnFlushCommand));
            this.SaveCommand = new SimpleCommand(new Action<object>(this.OnSaveCommand));
            this.GWDFlushCommand = new SimpleCommand(new Action<object>(this.OnGWDFlushCommand));
            this.GWDAddCommand = new SimpleCommand(new Action<object>(this.OnGWDAddCommand));
            this.TurnPageCommand = new SimpleCommand(new Action<object>(this.OnTurnPageCommand));
            this.Init();
            // Loads page 1 straight away, using the page control's current page size.
            this.OnGWDFlushCommand(null);
        }

        /// <summary>
        /// Raised by GwdAddForm after a successful add. Reloading page 1 makes the new bag item
        /// appear and refreshes the total count.
        /// </summary>
        private void AddGwd_ConfirmEvent()
        {
            this.OnGWDFlushCommand(null);
        }

        /// <summary>
        /// Reads the saved posinfo and the two flags from the server. The two remote calls sit in
        /// separate try blocks, so if the first fails or throws, the second query still runs.
        /// </summary>
        private void Init()
        {
            this._iWaitCircle.BeginExecute(delegate
            {
                ZzgConfigInfoRemote remote = new ZzgConfigInfoRemote();
                try
                {
                    // ClientCode is converted with Convert.ToInt32. A non-numeric code throws
                    // FormatException, which the catch below turns into an alert and a log entry.
                    KmmResult<SavePosinfoExRequest> posinfoRes = remote.GetPosinfoExFromYunShang(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                    if ("0000" == posinfoRes.code)
                    {
                        // The saved cashier and POS code are wrapped as one-entry models and
                        // appended to the drop-down lists, then selected. The combo boxes can then
                        // show the stored values before the user opens them and pulls the full
                        // lists.
                        if ((posinfoRes.data != null) && (posinfoRes.data.posinfo != null))
                        {
                            PdaCashierModel pdaCashier = new PdaCashierModel {
                                cashier_name = posinfoRes.data.posinfo.CashierName,
                                cashier_no = posinfoRes.data.posinfo.CashierNo
                            };
                            PdaPosCodeModel pdaPosCode = new PdaPosCodeModel {
                                cash_no = posinfoRes.data.posinfo.CashNo
                            };
                            // Collection and selection changes go through the dispatcher because
                            // this delegate runs inside BeginExecute, and the collections are
                            // bound to the view.
                            Application.Current.Dispatcher.Invoke(new Action(delegate {
                                this.PdaCashierList.Add(pdaCashier);
                                this.PdaPosCodeList.Add(pdaPosCode);
                                this.PdaCashierSelectedItem = pdaCashier;
                                this.PdaPosCodeSelectedItem = pdaPosCode;
                            }), new object[0]);
                        }
                        // ZzgFhOpen is checked on its own, so a response without posinfo can still
                        // set FhIsOpen.
                        if ((posinfoRes.data != null) && (posinfoRes.data.ZzgFhOpen != null))
                        {
                            Application.Current.Dispatcher.Invoke(new Action(delegate {
                                this.FhIsOpen = posinfoRes.data.ZzgFhOpen.Val;
                            }), new object[0]);
                        }
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", string.Format("刷新扫码购服务端信息失败!"));
                    }
                }
                catch (Exception exception)
                {
                    MsgAlertBox.Alert("提示", string.Format("刷新扫码购异常,ex:{0}", exception.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新扫码购异常!", exception);
                }
                try
                {
                    KmmResult<bool> r = remote.QueryZzgOpenInfoFromYunShang(new QueryZzgOpenInfoRequest {
                        BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode)
                    });
                    if ("0000" == r.code)
                    {
                        // Uses the non-saving setter. Going through GwdIsOpen would call
                        // OnCheckChanged and write the value just read straight back to the
                        // server.
                        this.GwdIsOpenNotEvent = r.data;
                    }
                    else
                    {
                        MsgAlertBox.Alert("提示", string.Format("刷新扫码购服务端信息失败!"));
                    }
                }
                catch (Exception exception2)
                {
                    MsgAlertBox.Alert("提示", string.Format("刷新扫码购异常,ex:{0}", exception2.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新扫码购异常!", exception2);
                }
            });
        }

        /// <summary>
        /// Replaces PdaCashierList with the cashiers returned for this shop. Called each time the
        /// cashier drop-down opens. The new collection is assigned on the dispatcher thread, and
        /// its setter raises PdaCashierList so the binding picks up the new instance.
        /// </summary>
        private void LoadPdaCashierList()
        {
            this._iWaitCircle.BeginExecute(delegate
            {
                try
                {
                    ZzgConfigInfoRemote remote = new ZzgConfigInfoRemote();
                    List<PdaCashierModel> pdaCashierModel = remote.GetPdaCashierFromDb(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, null);
                    Application.Current.Dispatcher.Invoke(new Action(delegate {
                        this.PdaCashierList = new ObservableCollection<PdaCashierModel>(pdaCashierModel);
                    }), new object[0]);
                }
                catch (Exception exception)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载收银员异常,ex:{0}", exception.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载收银员列表异常!", exception);
                }
            });
        }

        /// <summary>
        /// Same pattern as LoadPdaCashierList, for the POS code list. Runs each time the POS code
        /// drop-down opens.
        /// </summary>
        private void LoadPdaPosCodeList()
        {
            this._iWaitCircle.BeginExecute(delegate
            {
                try
                {
                    ZzgConfigInfoRemote remote = new ZzgConfigInfoRemote();
                    List<PdaPosCodeModel> pdaPosModel = remote.GetPosCodeFromDb(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, null);
                    Application.Current.Dispatcher.Invoke(new Action(delegate {
                        this.PdaPosCodeList = new ObservableCollection<PdaPosCodeModel>(pdaPosModel);
                    }), new object[0]);
                }
                catch (Exception exception)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载POS机号列表异常,ex:{0}", exception.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载POS机号列表异常!", exception);
                }
            });
        }

        /// <summary>
        /// Sends the new GwdIsOpen value to the server. The response is not checked. Only an
        /// exception produces an alert, and the local flag keeps the value the user set either way.
        /// </summary>
        private void OnCheckChanged(bool isCheck)
        {
            this._iWaitCircle.BeginExecute(delegate
            {
                try
                {
                    new ZzgConfigInfoRemote().SaveZzgOpenInfoInYunShang(new SaveZzgOpenInfoRequest {
                        BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        Val = isCheck
                    });
                }
                catch (Exception exception)
                {
                    MsgAlertBox.Alert("提示", string.Format("改变购物代启用项异常,ex:{0}", exception.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "改变购物代启用项异常!", exception);
                }
            });
        }

        /// <summary>
        /// Bound as each row's DeleteItemCommand. The confirmation is shown before the parameter is
        /// checked, so a parameter that is not a BagsiteminfoUiData shows the prompt and then does
        /// nothing.
        /// </summary>
        private void OnDeleteItemCommand(object paramer)
        {
            if (MsgAlertBox.Confirm("提示", "是否删除该条记录?"))
            {
                BagsiteminfoUiData bagInfo = paramer as BagsiteminfoUiData;
                if (bagInfo != null)
                {
                    this._iWaitCircle.BeginExecute(delegate
                    {
                        try
                        {
                            // Deletes by the row's server Id, copied from the query result when
                            // the row was built.
                            KmmResultBase res = new ZzgConfigInfoRemote().DeleteBagsiteminfoInYunShang(bagInfo.Id);
                            if ("0000" == res.code)
                            {
                                // On success the page is reloaded from page 1 through
                                // OnGWDFlushCommand. Its Clear on the bound collection therefore
                                // runs on the dispatcher thread.
                                Application.Current.Dispatcher.Invoke(new Action(delegate
                                {
                                    MsgAlertBox.Alert("提示", "删除商品信息列表成功!");
                                    this.OnGWDFlushCommand(null);
                                }), new object[0]);
                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", string.Format("删除商品信息列表失败!"));
                            }
                        }
                        catch (Exception exception)
                        {
                            MsgAlertBox.Alert("提示", string.Format("删除商品信息列表异常,ex:{0}", exception.Message));
                            LogWriter.Current.WriteEx(AllowLogType.Error, "删除商品信息列表异常!", exception);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Bound to FlushCommand and re-runs Init. Init appends the fetched cashier and POS code to
        /// the current lists and selects them.
        /// </summary>
        private void OnFlushCommand(object paramer)
        {
            this.Init();
        }

        /// <summary>
        /// Opens the add dialog only while the loaded list has at most two rows. With 0, 1 or 2
        /// rows the dialog opens; with 3 or more the alert reports the limit of three. The count
        /// covers only the rows currently loaded into BagsiteminfoList.
        /// </summary>
        private void OnGWDAddCommand(object paramer)
        {
            if (this.BagsiteminfoList.Count <= 2)
            {
                GwdAddForm form = new GwdAddForm(this._iWaitCircle) {
                    Owner = Application.Current.MainWindow
                };
                // Subscribing before ShowDialog lets the list reload when the modal dialog
                // confirms.
                form.ConfirmEvent += new Action(this.AddGwd_ConfirmEvent);
                form.ShowDialog();
            }
            else
            {
                MsgAlertBox.Alert("提示", "购物袋最多只能添加3个!");
            }
        }

        /// <summary>
        /// Reloads page 1 of bag items and resets the page control's total. The list is cleared on
        /// the calling thread before the query starts. If the page control has no PageNum, the list
        /// stays empty and nothing is requested.
        /// </summary>
        private void OnGWDFlushCommand(object paramer)
        {
            this.BagsiteminfoList.Clear();
            if (this._ucPageControl.PageNum.HasValue)
            {
                // The page control's PageNum is used as the page size. For example, a value of 10
                // requests items 1 to 10 of the shop's list.
                int pageSize = this._ucPageControl.PageNum.Value;
                this._iWaitCircle.BeginExecute(delegate
                {
                    try
                    {
                        ZzgConfigInfoRemote remote = new ZzgConfigInfoRemote();
                        KmmResult<BagsiteminfoResponse> r = remote.QueryBagsiteminfoFromYunShang(new QueryBagsiteminfoRequest {
                            PageNum = 1,
                            PageSize = pageSize,
                            CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                            BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                        });
                        if ("0000" == r.code)
                        {
                            Application.Current.Dispatcher.Invoke(new Action(delegate
                            {
                                // Only this first-page load updates TotalCount. Page turns reuse
                                // the total from here.
                                this._ucPageControl.TotalCount = r.data.AllCount;
                                foreach (bagsiteminfo item in r.data.BagsiteminfoList)
                                {
                                    this.BagsiteminfoList.Add(new BagsiteminfoUiData { 
                                        Id = item.Id,
                                        ItemName = item.ItemName,
                                        ItemPrice = item.Price,
                                        ItemSubNo = item.ItemSubNo,
                                        ItemNo = item.ItemNo,
                                        ItemSize = item.ItemSize,
                                        UnitNo = item.UnitNo,
                                        DeleteItemCommand = new SimpleCommand(new Action<object>(this.OnDeleteItemCommand))
                                    });
                                }
                            }), new object[0]);
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", string.Format("查询商品信息列表失败!"));
                        }
                    }
                    catch (Exception exception)
                    {
                        MsgAlertBox.Alert("提示", string.Format("查询商品信息列表异常,ex:{0}", exception.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "查询商品信息列表异常!", exception);
                    }
                });
            }
        }

        /// <summary>
        /// Validates the two selections, then saves the posinfo together with the FhIsOpen flag in
        /// one request.
        /// </summary>
        private void OnSaveCommand(object paramer)
        {
            this._iWaitCircle.BeginExecute(delegate
            {
                try
                {
                    // These locals are filled inside the dispatcher delegate and read after Invoke
                    // returns. Invoke runs synchronously, so their values are set before the
                    // remote call is built.
                    int custId = 0;
                    string branchNo = null;
                    string cashierNo = null;
                    string cashierName = null;
                    string cashNo = null;
                    bool isNotice = false;
                    // The selected items are bound to the view, so they are read and checked on
                    // the dispatcher thread. If either is null, both messages are combined into
                    // one alert and isNotice stops the save.
                    Application.Current.Dispatcher.Invoke(new Action(delegate
                    {
                        StringBuilder sb = new StringBuilder();
                        if (this.PdaCashierSelectedItem == null)
                        {
                            sb.Append(string.Format("收银员不能为空!"));
                            isNotice = true;
                        }
                        if (this.PdaPosCodeSelectedItem == null)
                        {
                            sb.Append(string.Format("POS机号不能为空!"));
                            isNotice = true;
                        }
                        if (isNotice)
                        {
                            MsgAlertBox.Alert("提示", sb.ToString());
                        }
                        else
                        {
                            // The client code is converted here, inside the try, so a non-numeric
                            // value ends in the save exception alert rather than a request.
                            custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                            branchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                            cashierName = this.PdaCashierSelectedItem.CashierName;
                            cashierNo = this.PdaCashierSelectedItem.CashierNo;
                            cashNo = this.PdaPosCodeSelectedItem.CachNo;
                        }
                    }), new object[0]);
                    if (!isNotice)
                    {
                        KmmResultBase res = new ZzgConfigInfoRemote().SavePosinfoExFromYunShang(new SavePosinfoExRequest {
                            posinfo = new JalvaRen.Middleware.Model.PDA.posinfo {
                                CustId = custId,
                                BranchNo = branchNo,
                                CashierName = cashierName,
                                CashierNo = cashierNo,
                                CashNo = cashNo
                            },
                            ZzgFhOpen = new SaveZzgOpenInfoRequest {
                                CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                                BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                                Val = this.FhIsOpen
                            }
                        });
                        if ("0000" == res.code)
                        {
                            MsgAlertBox.Alert("提示", "保存成功!");
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", string.Format("保存扫码购服务端信息失败!"));
                        }
                    }
                }
                catch (Exception exception)
                {
                    MsgAlertBox.Alert("提示", string.Format("保存扫码购异常,ex:{0}", exception.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存扫码购异常!", exception);
                }
            });
        }

        /// <summary>
        /// Bound to TurnPageCommand. It queries the requested page with the page control's
        /// CurPageNum and PageNum (used as page size). For example, CurPageNum 2 with PageNum 10
        /// asks for rows 11 to 20. Parameters that are not PageParamModel are ignored.
        /// </summary>
        private void OnTurnPageCommand(object paramer)
        {
            PageParamModel data = paramer as PageParamModel;
            if (data != null)
            {
                this.BagsiteminfoList.Clear();
                bool isError = false;
                this._iWaitCircle.BeginExecute(delegate
                {
                    try
                    {
                        ZzgConfigInfoRemote remote = new ZzgConfigInfoRemote();
                        KmmResult<BagsiteminfoResponse> r = remote.QueryBagsiteminfoFromYunShang(new QueryBagsiteminfoRequest {
                            PageNum = data.CurPageNum,
                            PageSize = data.PageNum,
                            CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                            BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                        });
                        // The response code is not checked on this path. A null data or item list
                        // throws inside the try and ends in the alert and log.
                        Application.Current.Dispatcher.Invoke(new Action(delegate
                        {
                            foreach (bagsiteminfo item in r.data.BagsiteminfoList)
                            {
                                this.BagsiteminfoList.Add(new BagsiteminfoUiData { 
                                    Id = item.Id,
                                    ItemName = item.ItemName,
                                    ItemPrice = item.Price,
                                    ItemSubNo = item.ItemSubNo,
                                    ItemNo = item.ItemNo,
                                    ItemSize = item.ItemSize,
                                    UnitNo = item.UnitNo,
                                    DeleteItemCommand = new SimpleCommand(new Action<object>(this.OnDeleteItemCommand))
                                });
                            }
                        }), new object[0]);
                    }
                    catch (Exception exception)
                    {
                        isError = true;
                        MsgAlertBox.Alert("提示", string.Format("查询商品信息列表异常,ex:{0}", exception.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "查询商品信息列表异常!", exception);
                    }
                });
                // isError is set inside the BeginExecute delegate. Whether it is already set when
                // this line runs depends on whether BeginExecute waits for the delegate to finish.
                if (isError)
                {
                    throw new Exception();
                }
            }
        }

        public ObservableCollection<BagsiteminfoUiData> BagsiteminfoList
        {
            get
            {
                return this._bagsiteminfoList;
            }
            set
            {
                this._bagsiteminfoList = value;
                this.OnPropertyChanged("BagsiteminfoList");
            }
        }

        public int AllPageNum
        {
            get
            {
                return this._allPageNum;
            }
            set
            {
                this._allPageNum = value;
                this.OnPropertyChanged("AllPageNum");
            }
        }

        public ObservableCollection<PdaCashierModel> PdaCashierList
        {
            get
            {
                return this._pdaCashierList;
            }
            set
            {
                this._pdaCashierList = value;
                this.OnPropertyChanged("PdaCashierList");
            }
        }

        public PdaCashierModel PdaCashierSelectedItem
        {
            get
            {
                return this._pdaCashierSelectedItem;
            }
            set
            {
                this._pdaCashierSelectedItem = value;
                this.OnPropertyChanged("PdaCashierSelectedItem");
            }
        }

        public ObservableCollection<PdaPosCodeModel> PdaPosCodeList
        {
            get
            {
                return this._pdaPosCodeList;
            }
            set
            {
                this._pdaPosCodeList = value;
                this.OnPropertyChanged("PdaPosCodeList");
            }
        }

        public PdaPosCodeModel PdaPosCodeSelectedItem
        {
            get
            {
                return this._pdaPosCodeSelectedItem;
            }
            set
            {
                this._pdaPosCodeSelectedItem = value;
                this.OnPropertyChanged("PdaPosCodeSelectedItem");
            }
        }

        public int? PageNum
        {
            get
            {
                return this._pageNum;
            }
            set
            {
                this._pageNum = value;
                this.OnPropertyChanged("PageNum");
            }
        }

        /// <summary>
        /// Opening the drop-down (value true) clears the current list and starts a fresh server
        /// load. Closing it only updates the flag.
        /// </summary>
        public bool IsCashierDropDownOpen
        {
            get
            {
                return this._isCashierDropDownOpen;
            }
            set
            {
                bool flag = value;
                this._isCashierDropDownOpen = value;
                this.OnPropertyChanged("IsCashierDropDownOpen");
                if (flag)
                {
                    // Clear runs on the caller's thread before the load starts. LoadPdaCashierList
                    // then swaps in a new collection instead of refilling this one.
                    this.PdaCashierList.Clear();
                    this.LoadPdaCashierList();
                }
            }
        }

        /// <summary>
        /// Same behaviour as IsCashierDropDownOpen, for the POS code list.
        /// </summary>
        public bool IsPosCodeDropDownOpen
        {
            get
            {
                return this._isPosCodeDropDownOpen;
            }
            set
            {
                bool flag = value;
                this._isPosCodeDropDownOpen = value;
                this.OnPropertyChanged("IsPosCodeDropDownOpen");
                if (flag)
                {
                    this.PdaPosCodeList.Clear();
                    this.LoadPdaPosCodeList();
                }
            }
        }

        public bool FhIsOpen
        {
            get
            {
                return this._fhIsOpen;
            }
            set
            {
                this._fhIsOpen = value;
                this.OnPropertyChanged("FhIsOpen");
            }
        }

        /// <summary>
        /// Set by the view's toggle. Each assignment raises GwdIsOpen and saves the value to the
        /// server through OnCheckChanged, even when the value is unchanged.
        /// </summary>
        public bool GwdIsOpen
        {
            get
            {
                return this._gwdIsOpen;
            }
            set
            {
                this._gwdIsOpen = value;
                this.OnPropertyChanged("GwdIsOpen");
                this.OnCheckChanged(value);
            }
        }

        /// <summary>
        /// Writes the same field and raises the same GwdIsOpen notification, but sends nothing to
        /// the server. Init uses it when loading the server value.
        /// </summary>
        private bool GwdIsOpenNotEvent
        {
            get
            {
                return this._gwdIsOpen;
            }
            set
            {
                this._gwdIsOpen = value;
                this.OnPropertyChanged("GwdIsOpen");
            }
        }

        /// <summary>
        /// Re-runs Init to reload the cashier, POS code and flag values from the server.
        /// </summary>
        public ICommand FlushCommand { get; set; }

        /// <summary>
        /// Opens GwdAddForm, subject to the three-item check in OnGWDAddCommand.
        /// </summary>
        public ICommand GWDAddCommand { get; set; }

        /// <summary>
        /// Reloads page 1 of the bag item list and updates the page control's total.
        /// </summary>
        public ICommand GWDFlushCommand { get; set; }

        /// <summary>
        /// Saves the selected cashier, POS code and FhIsOpen value in one request.
        /// </summary>
        public ICommand SaveCommand { get; set; }

        /// <summary>
        /// Expects a PageParamModel parameter describing the page to load.
        /// </summary>
        public ICommand TurnPageCommand { get; set; }
    }
}
