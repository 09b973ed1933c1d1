/*
 * Edits the self-service purchase settings of the current customer and branch. These are whether
 * the feature is open, which cashier number is stored under the PosCode config key, and the
 * shopping bag items shown in a paged list. Each operation creates a fresh ZzgConfigInfoRemote
 * inside the wait circle's BeginExecute. Most calls are keyed by the customer id (ClientCode
 * converted to int) and the branch (ShopCode), and bound collections are updated through the WPF
 * dispatcher. Init loads the cashiers, the saved cashier and the open flag. Bag rows come from
 * OnGWDFlushCommand, which always fetches page 1, and from OnTurnPageCommand, which fetches the
 * page the page control asks for.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UC;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    public class UcNZzgGwdSetViewModel : BaseViewModel
    {
        #region 辅助变量

        /// <summary>
        /// Keys in the system config table, each read and written together with the customer id and
        /// branch code. ZzgIsOpen_Id holds the text "true" or "false", and PosCode_Id holds the
        /// chosen cashier's number.
        /// </summary>
        private readonly string ZzgIsOpen_Id = "ZzgIsOpen";
        private readonly string PosCode_Id = "PosCode";

        private IWaitCircle _iWaitCircle;

        /// <summary>
        /// Supplies the page size for the full bag reload and receives the total row count from it;
        /// turning pages arrives through TurnPageCommand instead.
        /// </summary>
        private UcPageControl _ucPageControl;



        #endregion

        #region 属性绑定

        #region PdaCashierSelectedItem

        /// <summary>
        /// Set by the cashier drop-down, or by Init when the stored PosCode matches a cashier.
        /// OnSaveCommand refuses to save while it is null.
        /// </summary>
        private PdaCashierModel _pdaCashierSelectedItem;

        /// <summary>
        /// 选中的收银员
        /// </summary>
        public PdaCashierModel PdaCashierSelectedItem
        {
            get { return _pdaCashierSelectedItem; }
            set
            {
                _pdaCashierSelectedItem = value;
                OnPropertyChanged("PdaCashierSelectedItem");
            }
        }
        #endregion

        #region GwdList

        /// <summary>
        /// Holds one page of bag items at a time. Both loaders clear it before querying, so it
        /// stays empty when the query fails.
        /// </summary>
        private ObservableCollection<BagsiteminfoUiData> _bagsiteminfoList = new ObservableCollection<BagsiteminfoUiData>();

        public ObservableCollection<BagsiteminfoUiData> BagsiteminfoList
        {
            get { return _bagsiteminfoList; }
            set { _bagsiteminfoList = value; OnPropertyChanged("BagsiteminfoList"); }
        }
        #endregion

        #region CashierList

        private ObservableCollection<PdaCashierModel> _pdaCashierList = new ObservableCollection<PdaCashierModel>();

        public ObservableCollection<PdaCashierModel> PdaCashierList
        {
            get { return _pdaCashierList; }
            set { _pdaCashierList = value; OnPropertyChanged("PdaCashierList"); }
        }
        #endregion

        #region IsCashierDropDownOpen
        private bool _isCashierDropDownOpen;
        /// <summary>
        /// 收银员下拉框是否展开
        /// </summary>
        public bool IsCashierDropDownOpen
        {
            get
            {
                return _isCashierDropDownOpen;
            }
            set
            {
                _isCashierDropDownOpen = value;
                OnPropertyChanged("IsCashierDropDownOpen");

                // Only opening the drop-down reloads; closing it leaves the list unchanged. The
                // list is emptied first, and LoadPdaCashierList then swaps in a new collection
                // with the latest query result.
                if (value)
                {
                    PdaCashierList.Clear();
                    LoadPdaCashierList();
                }
            }
        }
        #endregion

        #region GwdIsOpen

        private bool _gwdIsOpen;

        /// <summary>
        /// 设置是否启用自助购
        /// </summary>
        public bool GwdIsOpen
        {
            get
            {
                return _gwdIsOpen;
            }
            set
            {
                _gwdIsOpen = value;
                OnPropertyChanged("GwdIsOpen");
                // Every assignment through this public setter calls OnCheckChanged, even when it
                // repeats the current value. That call writes the flag to both the remote service
                // and the local config.
                OnCheckChanged(value);
            }
        }

        /// <summary>
        /// Writes the same backing field and raises the same GwdIsOpen notification, but skips
        /// OnCheckChanged. This lets Init display the loaded flag without immediately saving it
        /// back to both stores.
        /// </summary>
        private bool GwdIsOpenNotEvent
        {
            get
            {
                return _gwdIsOpen;
            }
            set
            {
                _gwdIsOpen = value;
                OnPropertyChanged("GwdIsOpen");
            }
        }
        #endregion

        #region PageNum
        private int? _pageNum = 0;
        /// <summary>
        /// 页码
        /// </summary>
        public int? PageNum
        {
            get
            {
                return _pageNum;
            }
            set
            {
                _pageNum = value;
                OnPropertyChanged("PageNum");
            }
        }
        #endregion

        #region AllPageNum

        private int _allPageNum;
        /// <summary>
        /// 总页码
        /// </summary>
        public int AllPageNum
        {
            get
            {
                return _allPageNum;
            }
            set
            {
                _allPageNum = value;
                OnPropertyChanged("AllPageNum");
            }
        }
        #endregion

        #endregion

        #region Command
        #region FlushCommand
        /// <summary>
        /// 刷新设置
        /// </summary>
        public ICommand FlushCommand { get; set; }
        #endregion

        #region SaveCommand

        /// <summary>
        /// 保存设置
        /// </summary>
        public ICommand SaveCommand { get; set; }
        #endregion

        #region GWDFlushCommand
        /// <summary>
        /// 刷新购物袋
        /// </summary>
        public ICommand GWDFlushCommand { get; set; }
        #endregion

        #region TurnPageCommand
        /// <summary>
        /// 购物袋翻页
        /// </summary>
        public ICommand TurnPageCommand { get; set; }
        #endregion

        #region GWDAddCommand
        /// <summary>
        /// 添加购物袋
        /// </summary>
        public ICommand GWDAddCommand { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Both parameters default to null. Init runs here and calls BeginExecute on the wait
        /// circle, and the bag commands read the page control, so callers need to supply both.
        /// </summary>
        public UcNZzgGwdSetViewModel(IWaitCircle waitCircle = null, UcPageControl ucPageControl = null)
        {
            _iWaitCircle = waitCircle;
            _ucPageControl = ucPageControl;


            FlushCommand = new SimpleCommand(OnFlushCommand);
            SaveCommand = new SimpleCommand(OnSaveCommand);
            GWDFlushCommand = new SimpleCommand(OnGWDFlushCommand);
            GWDAddCommand = new SimpleCommand(OnGWDAddCommand);
            TurnPageCommand = new SimpleCommand(OnTurnPageCommand);

            Init();
        }



        #region 业务逻辑

        /// <summary>
        /// 是否启用自助购
        /// </summary>
        /// <param name="isCheck">启用</param>
        private void OnCheckChanged(bool isCheck)
        {
            _iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                    // The remote service is updated first and the local ZzgIsOpen config second,
                    // inside one try. If the remote save throws, the local value is left as it
                    // was.
                    _iZzgConfigInfoRemote.SaveZzgOpenInfoInYunShang(new Model.PDA.SaveZzgOpenInfoRequest() 
                    {
                        BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        Val = isCheck
                    });

                    // The flag is stored as the lower-case text "true" or "false", which is
                    // exactly what Init compares against when deciding whether to apply the remote
                    // value.
                    _iZzgConfigInfoRemote.SetSysConfigByIdInDb(null,ZzgIsOpen_Id, isCheck?"true":"false",
                        Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                }
                catch (Exception ex)
                {
                    // After a failure, GwdIsOpen keeps the new value; nothing here sets it back.
                    MsgAlertBox.Alert("提示", string.Format("改变自助购启用项异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "改变自助购启用项异常!", ex);
                }

            });
        }
        

        /// <summary>
        /// 刷新设置
        /// </summary>
        /// <param name="paramer"></param>
        private void OnFlushCommand(object paramer)
        {
            Init();
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="paramer"></param>
        private void OnSaveCommand(object paramer)
        {
            _iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    int custId = 0;
                    string branchNo=null;
                    string cashierNo=null;
                    string cashierName=null;

                    bool isNotice = false;
                    // Validation runs through the dispatcher because it reads the bound selection
                    // and shows an alert. The return inside only leaves the dispatched lambda, so
                    // isNotice is captured and checked again below to stop the outer lambda before
                    // anything is written.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        StringBuilder sb = new StringBuilder();
                        if (PdaCashierSelectedItem == null)
                        {
                            sb.Append(string.Format("收银员不能为空!"));
                            isNotice = true;
                        }
                       

                        if (isNotice)
                        {
                            MsgAlertBox.Alert("提示", sb.ToString());
                            return;
                        }

                        custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                        branchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode;
                        cashierName=PdaCashierSelectedItem.CashierName;
                        cashierNo=PdaCashierSelectedItem.CashierNo;
                    }));
                    if(isNotice)
                    {
                        return;
                    }
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();
                    // Only the cashier number is stored, under PosCode. Init later compares it
                    // with each CashierNo to restore the selection.
                    _iZzgConfigInfoRemote.SetSysConfigByIdInDb(null,PosCode_Id, cashierNo,
                        Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);

                    MsgAlertBox.Alert("提示", "保存成功!");
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("保存自助购异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "保存自助购异常!", ex);
                }

            });
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        /// <param name="paramer"></param>
        private void OnGWDFlushCommand(object paramer)
        {
            // The list is cleared before the page size is checked. When the page control has no
            // PageNum, the grid is left empty and no query is made.
            BagsiteminfoList.Clear();

            if (!_ucPageControl.PageNum.HasValue)
            {
                return;
            }

            // The page control's PageNum is sent as the request's PageSize. For example, PageNum
            // 10 asks for page 1 with PageSize 10.
            int pageSize = _ucPageControl.PageNum.Value;

            _iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                    // Always requests page 1, so adding or deleting a bag returns the list to the
                    // first page.
                    Model.PDA.BagsiteminfoResponse res = _iZzgConfigInfoRemote.QueryBagsiteminfoByDb(null, new Model.PDA.QueryBagsiteminfoRequest()
                    {
                        PageNum = 1,
                        PageSize = pageSize,
                        CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                    });
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // TotalCount is set only here, not by OnTurnPageCommand, so the page
                        // control's total is refreshed only by full reloads.
                        _ucPageControl.TotalCount = res.AllCount;

                        foreach(var item in res.BagsiteminfoList)
                        {
                            BagsiteminfoList.Add(new BagsiteminfoUiData() 
                            {
                                Id=item.Id,
                                ItemName=item.ItemName,
                                ItemPrice=item.Price,
                                ItemSubNo=item.ItemSubNo,
                                ItemNo=item.ItemNo,
                                ItemSize=item.ItemSize,
                                UnitNo=item.UnitNo,
                                DeleteItemCommand=new SimpleCommand(OnDeleteItemCommand)
                            });
                        }
                    }));
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("查询商品信息列表异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "查询商品信息列表异常!", ex);
                }

            });
        }

        /// <summary>
        /// 购物袋设置
        /// </summary>
        /// <param name="paramer"></param>
        private void OnGWDAddCommand(object paramer)
        {
            // The limit counts the rows currently in the list. With 0, 1 or 2 rows the add form
            // opens; with 3 or more the alert is shown instead.
            if (BagsiteminfoList.Count <= 2)
            {
                NGwdAddForm ngwdAdd = new NGwdAddForm(_iWaitCircle) { Owner = System.Windows.Application.Current.MainWindow };
                // A handler is attached to each new form instance, so every confirmed add triggers
                // one reload.
                ngwdAdd.ConfirmEvent += AddGwd_ConfirmEvent;
                ngwdAdd.ShowDialog();
            }
            else
            {
                MsgAlertBox.Alert("提示", "购物袋最多只能添加3个!");
                return;
            }
        }

        /// <summary>
        /// 添加购物袋的事件
        /// </summary>
        private void AddGwd_ConfirmEvent()
        {
            // After a confirmed add, the list reloads from page 1 so the new bag and the updated
            // TotalCount appear.
            OnGWDFlushCommand(null);
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="paramer"></param>
        private void OnTurnPageCommand(object paramer)
        {
            // A parameter that is not a PageParamModel makes this command do nothing and leaves
            // the current rows in place. When the cast succeeds, CurPageNum is sent as the page
            // and PageNum as the page size.
            PageParamModel model = paramer as PageParamModel;

            if (model != null)
            {
                BagsiteminfoList.Clear();

                bool isError = false;

                _iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                        // Like the full reload, this query is limited to the current customer and
                        // branch, and rows carry their Id and a DeleteItemCommand.
                        Model.PDA.BagsiteminfoResponse res = _iZzgConfigInfoRemote.QueryBagsiteminfoByDb(null, new Model.PDA.QueryBagsiteminfoRequest()
                        {
                            PageNum = model.CurPageNum,
                            PageSize = model.PageNum,
                            CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                            BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                        });
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            foreach (var item in res.BagsiteminfoList)
                            {
                                BagsiteminfoList.Add(new BagsiteminfoUiData()
                                {
                                    Id=item.Id,
                                    ItemName=item.ItemName,
                                    ItemPrice=item.Price,
                                    ItemSubNo=item.ItemSubNo,
                                    ItemNo=item.ItemNo,
                                    ItemSize=item.ItemSize,
                                    UnitNo=item.UnitNo,
                                    DeleteItemCommand=new SimpleCommand(OnDeleteItemCommand)
                                });
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        isError = true;
                        MsgAlertBox.Alert("提示", string.Format("查询商品信息列表异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "查询商品信息列表异常!", ex);
                    }

                });
                // isError is set only by the catch above. When it is true here, the command throws
                // a bare Exception to whoever executed it, after the alert and log have run.
                if(isError)
                {
                    throw new Exception();
                }
            }
        }


        /// <summary>
        /// 获取收银员列表
        /// </summary>
        private void LoadPdaCashierList()
        {
            _iWaitCircle.BeginExecute(() =>
            {
                try
                {
                    Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                    // Cashiers are requested with the branch code alone and null as the second
                    // argument, not with the customer id.
                    List<PdaCashierModel> pdaCashierModelList = _iZzgConfigInfoRemote.GetPdaCashierFromDb(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, null);

                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Replacing the collection, rather than adding to the cleared one, raises
                        // a single PdaCashierList change for the drop-down.
                        PdaCashierList = new ObservableCollection<PdaCashierModel>(pdaCashierModelList);
                    }));
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("加载收银员异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "加载收银员列表异常!", ex);
                }

            });
        }

        /// <summary>
        /// 删除商品信息
        /// </summary>
        /// <param name="paramer"></param>
        private void OnDeleteItemCommand(object paramer)
        {
            // The confirmation is shown before the parameter is checked. A parameter that is not a
            // bag row therefore still prompts, then does nothing.
            if (!MsgAlertBox.Confirm("提示", "是否删除该条记录?"))
            {
                return;
            }

            BagsiteminfoUiData model = paramer as BagsiteminfoUiData;

            if (model != null)
            {
                _iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                        // The row is deleted by its Id alone; customer and branch are not passed.
                        _iZzgConfigInfoRemote.DeleteBagsiteminfoByDb(null, model.Id);

                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MsgAlertBox.Alert("提示", "删除商品信息列表成功!");
                            // The success alert and the reload both run through the dispatcher.
                            // The reload goes back to page 1 and refreshes TotalCount.
                            OnGWDFlushCommand(null);
                        }));
                    }
                    catch (Exception ex)
                    {
                        MsgAlertBox.Alert("提示", string.Format("删除商品信息列表异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "删除商品信息列表异常!", ex);
                    }

                });
            }
        }



        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _iWaitCircle.BeginExecute(() =>
            {
                Business.PDA.Remote.ZzgConfigInfoRemote _iZzgConfigInfoRemote = new Business.PDA.Remote.ZzgConfigInfoRemote();

                #region 查询配置表


                // The cashier section and the open-flag section have separate try blocks. A
                // failure while loading cashiers still lets the open flag load below.
                try
                {
                    //收银员
                    if (PdaCashierList.Count == 0)
                    {
                        // Cashiers are fetched only when the list is empty. FlushCommand therefore
                        // keeps the current entries and only reapplies the stored selection.
                        List<PdaCashierModel> pdaCashierModelList = _iZzgConfigInfoRemote.GetPdaCashierFromDb(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode, null);
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            PdaCashierList = new ObservableCollection<PdaCashierModel>(pdaCashierModelList);
                        }));
                    }

                    ZzgSysConfigInfo posCodeconfigInfo = _iZzgConfigInfoRemote.GetSysConfigByIdFromDb(null,PosCode_Id,
                        Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                        SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                        );

                    // When no PosCode entry is stored, the current selection is left as it is.
                    if (posCodeconfigInfo != null)
                    {
                        foreach (var item in PdaCashierList)
                        {
                            // Compares the stored text with each CashierNo; the first match is
                            // used.
                            if (item.CashierNo == posCodeconfigInfo.Value)
                            {
                                // The selection is a new model built from the match's name and
                                // number, appended to the list. The selected object is that added
                                // instance, not the matched entry.
                                PdaCashierModel selectedCashier = new PdaCashierModel() { cashier_name = item.CashierName, cashier_no = item.CashierNo };
                                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    PdaCashierList.Add(selectedCashier);
                                    PdaCashierSelectedItem = selectedCashier;
                                }));
                                // The break is required: an item was just added to the collection
                                // being enumerated, so continuing the loop would make the
                                // enumerator throw.
                                break;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("刷新自助购异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新自助购异常!", ex);
                }
                #endregion


                #region 查询yunshang表

                try
                {
                    // The open flag is read from the remote service. The local ZzgIsOpen config
                    // then decides whether that value is applied.
                    var res=_iZzgConfigInfoRemote.QueryZzgOpenInfoFromYunShang(new Model.PDA.QueryZzgOpenInfoRequest() 
                    {
                        BranchNo=SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode,
                        CustId=Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode)
                    });

                    var sysConfigZzgIsOpen = _iZzgConfigInfoRemote.GetSysConfigByIdFromDb(null, ZzgIsOpen_Id,
                       Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode),
                       SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode
                       );

                    // If the local value is "true" and the remote data is false, GwdIsOpen becomes
                    // false. If the local value is "false", missing, or differs in case, GwdIsOpen
                    // keeps its previous value whatever the remote returns.
                    if (sysConfigZzgIsOpen != null && sysConfigZzgIsOpen.Value=="true")
                    {
                        // Assigned through GwdIsOpenNotEvent so that loading does not trigger
                        // OnCheckChanged and rewrite both stores.
                        GwdIsOpenNotEvent = res.data;
                    }
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("刷新自助购异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新自助购异常!", ex);
                }

                #endregion

            });
        }

        #endregion

    }
}
