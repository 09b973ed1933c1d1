/*
 * Shows a paged list of branches with their scan-code purchase payment settings, and gives each
 * row actions to show a QR code, edit the payment account, or unbind it. Each load fetches the
 * remote payment-status list and one page of branches from the database through
 * ZzgConfigInfoRemote. It then joins them by branch number on the UI thread. The search text is
 * copied into _tempBranchName on every full query, so later page turns reuse that filter. Edit
 * confirmations and successful unbinds reload the page the page control currently shows.
 */
using JalvaRen.Middleware.Business.Data.Factory;
using JalvaRen.Middleware.Business.PDA;
using JalvaRen.Middleware.Business.PDA.Remote;
using JalvaRen.Middleware.Common.Component.SupportComponet.Imp;
using JalvaRen.Middleware.Common.Component.SupportComponet.Model;
using JalvaRen.Middleware.Common.Imp.Base;
using JalvaRen.Middleware.Common.Imp.Sys;
using JalvaRen.Middleware.Model.Data;
using JalvaRen.Middleware.Model.Data.Boss;
using JalvaRen.Middleware.Model.Data.UI;
using JalvaRen.Middleware.Model.PDA;
using JalvaRen.Middleware.UI.Control.Form;
using JalvaRen.Middleware.UI.Control.UC;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace JalvaRen.Middleware.UI.Control.UCView
{
    /// <summary>
    /// Holds the bound branch rows, the search text and the commands, and runs remote calls inside
    /// the wait circle's BeginExecute.
    /// </summary>
    public class UcPdaZzgZfSetViewModel : BaseViewModel
    {
        /// <summary>
        /// Wait indicator that every remote call is run through; it must be supplied, because each
        /// command calls BeginExecute on it.
        /// </summary>
        private IWaitCircle _iWaitCircle;
        /// <summary>
        /// Page control that supplies the page size (PageNum) and current page (CurPageNum) and
        /// receives TotalCount; QueryData reads it directly, so it must be supplied.
        /// </summary>
        private UcPageControl _ucPageControl;

        /// <summary>
        /// Runs the first query for page 1 straight away, so both the wait circle and a page
        /// control whose PageNum has a value should be passed in.
        /// </summary>
        public UcPdaZzgZfSetViewModel(IWaitCircle waitCircle = null, UcPageControl ucPageControl = null)
        {
            _iWaitCircle = waitCircle;
            _ucPageControl = ucPageControl;
            FlushCommand = new SimpleCommand(OnFlushCommand);
            TurnPageCommand = new SimpleCommand(OnTurnPageCommand);
            QueryData(1);
        }

        #region 属性

        /// <summary>
        /// Branch-name filter bound to the search box; it takes effect only when QueryData runs,
        /// not when page turns run.
        /// </summary>
        private string _searchBranchName;
        public string SearchBranchName
        {
            get { return _searchBranchName; }
            set
            {
                _searchBranchName = value;
                OnPropertyChanged("SearchBranchName");
            }
        }

        /// <summary>
        /// Filter actually sent to the database, captured by the last QueryData call; page turns
        /// reuse it even if SearchBranchName has since changed.
        /// </summary>
        private string _tempBranchName = string.Empty;

        /// <summary>
        /// Rows shown in the grid; its items are only added inside Dispatcher.Invoke, so the bound
        /// collection changes on the UI thread.
        /// </summary>
        private ObservableCollection<ZzgZfBranchInfoUI> _branchInfoList = new ObservableCollection<ZzgZfBranchInfoUI>();
        public ObservableCollection<ZzgZfBranchInfoUI> BranchInfoList
        {
            get { return _branchInfoList; }
            set
            {
                _branchInfoList = value;
                OnPropertyChanged("BranchInfoList");
            }
        }

        /// <summary>
        /// FlushCommand reloads from page 1; TurnPageCommand loads the page described by a
        /// PageParamModel.
        /// </summary>
        public ICommand FlushCommand { get; set; }
        public ICommand TurnPageCommand { get; set; }

        #endregion 属性

        #region 事件

        /// <summary>
        /// Refresh always restarts at page 1 and picks up the current search text.
        /// </summary>
        private void OnFlushCommand(object paramer)
        {
            QueryData(1);
        }

        /// <summary>
        /// Loads one page without changing TotalCount or the stored filter; an argument that is not
        /// a PageParamModel does nothing.
        /// </summary>
        private void OnTurnPageCommand(object paramer)
        {
            var model = paramer as PageParamModel;
            if (model != null)
            {
                // Clears before loading, so on any error the grid stays empty rather than showing
                // the previous page.
                BranchInfoList.Clear();
                bool isError = false;
                this._iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        ZzgConfigInfoRemote proxy = new ZzgConfigInfoRemote(); ;
                        // ClientCode must parse as an int; otherwise Convert.ToInt32 throws, and
                        // the catch below alerts and logs.
                        DalvevioResult<List<QueryZzgZfInfoResponse>> zzfInfoResponse = proxy.QueryZzgZfInfoInYunShang(new QueryZzgZfInfoRequest() { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode) });
                        // Any code other than "0000" is treated as failure: the page is left empty
                        // and the error flag is set.
                        if (zzfInfoResponse.code != "0000")
                        {
                            MsgAlertBox.Alert("提示", string.Format("查询远程配置信息异常失败!"));
                            isError = true;
                            return;
                        }
                        int totalSize = 0;
                        QueryZzgZfInfoResponse compareItem = null;
                        // model.PageNum is passed as the page size and model.CurPageNum as the
                        // page number, the same order QueryData uses; totalSize is filled but not
                        // used here.
                        var zzfInfoBranchInfos = proxy.GetZzgZfBranchInfoFromDb(_tempBranchName, model.PageNum, model.CurPageNum, null, ref totalSize);
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            foreach (var zzfInfoBranchInfo in zzfInfoBranchInfos)
                            {
                                // Status is true only when the remote list has an entry with the
                                // same BranchId whose Status is true; for example, branch "002"
                                // missing from the remote data shows as not configured.
                                compareItem = zzfInfoResponse.data.Where(n => n.BranchId == zzfInfoBranchInfo.branch_no).FirstOrDefault();

                                var tempItem = new ZzgZfBranchInfoUI()
                                {
                                    BranchName = zzfInfoBranchInfo.branch_name,
                                    BranchNo = zzfInfoBranchInfo.branch_no,
                                    d_branchno = zzfInfoBranchInfo.d_branchno,
                                    Status = compareItem != null && compareItem.Status,
                                    QrCodeCommand = new SimpleCommand(OnQrCodeCommand),
                                    EditCommand = new SimpleCommand(OnEditCommand),
                                    UnbindingCommand = new SimpleCommand(OnUnbindingCommand)
                                };
                                BranchInfoList.Add(tempItem);
                            }
                        }));
                    }
                    catch (Exception ex)
                    {
                        isError = true;
                        MsgAlertBox.Alert("提示", string.Format("刷新扫码购支付配置异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "刷新扫码购支付配置异常!", ex);
                    }
                });
                // When the work inside BeginExecute has flagged an error, the command ends by
                // throwing a plain Exception to its caller.
                if (isError)
                {
                    throw new Exception();
                }
            }
        }

        #endregion 事件

        #region 事件方法

        /// <summary>
        /// Full reload: copies the search text into the stored filter, sets the page control's
        /// TotalCount and fills BranchInfoList for currentPage.
        /// </summary>
        private void QueryData(int currentPage)
        {
            // The list is cleared even when the method returns early, so a page control without a
            // page size leaves the grid empty.
            this.BranchInfoList.Clear();
            if (!_ucPageControl.PageNum.HasValue)
            {
                return;
            }
            // PageNum on the page control is the page size, for example 20 rows per page.
            int pageSize = _ucPageControl.PageNum.Value;
            this._iWaitCircle.BeginExecute(() =>
            {
                ZzgConfigInfoRemote proxy = new ZzgConfigInfoRemote();
                try
                {
                    // The remote status list is fetched first; if it fails, the branch query is
                    // skipped, so the grid stays empty.
                    DalvevioResult<List<QueryZzgZfInfoResponse>> zzfInfoResponse = proxy.QueryZzgZfInfoInYunShang(new QueryZzgZfInfoRequest() { Custid = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode) });
                    if (zzfInfoResponse.code != "0000")
                    {
                        LogWriter.Current.WriteText(AllowLogType.Error, "查询扫码购支付远程异常", string.Format("code={0}", zzfInfoResponse.code));
                        MsgAlertBox.Alert("提示", string.Format("查询远程配置信息异常失败!"));
                        return;
                    }
                    int totalSize = 0;
                    QueryZzgZfInfoResponse compareItem = null;
                    // Capturing the filter here ties later page turns to the text used at this
                    // refresh.
                    _tempBranchName = SearchBranchName;
                    // totalSize comes back by ref as the full match count; with 45 matches and a
                    // page size of 20, the page control can offer 3 pages.
                    var zzfInfoBranchInfos = proxy.GetZzgZfBranchInfoFromDb(_tempBranchName, pageSize, currentPage, null, ref totalSize);
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // TotalCount is set on the UI thread together with the rows, so the page
                        // control and grid reflect the same query.
                        _ucPageControl.TotalCount = totalSize;
                        foreach (var zzfInfoBranchInfo in zzfInfoBranchInfos)
                        {
                            // Same join as in page turning: unmatched branches get Status false,
                            // and each row gets its own command instances bound to these handlers.
                            compareItem = zzfInfoResponse.data.Where(n => n.BranchId == zzfInfoBranchInfo.branch_no).FirstOrDefault();

                            var tempItem = new ZzgZfBranchInfoUI()
                            {
                                BranchName = zzfInfoBranchInfo.branch_name,
                                BranchNo = zzfInfoBranchInfo.branch_no,
                                d_branchno = zzfInfoBranchInfo.d_branchno,
                                Status = compareItem != null && compareItem.Status,
                                QrCodeCommand = new SimpleCommand(OnQrCodeCommand),
                                EditCommand = new SimpleCommand(OnEditCommand),
                                UnbindingCommand = new SimpleCommand(OnUnbindingCommand)
                            };
                            BranchInfoList.Add(tempItem);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    MsgAlertBox.Alert("提示", string.Format("刷新扫码购支付配置异常,ex:{0}", ex.Message));
                    LogWriter.Current.WriteEx(AllowLogType.Error, "刷新扫码购支付配置异常!", ex);
                }
            });
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="paramer"></param>
        private void OnQrCodeCommand(object paramer)
        {
            // Runs only for a row passed as the command parameter; other parameters are ignored.
            var item = paramer as ZzgZfBranchInfoUI;
            if (item != null)
            {
                this._iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        // As elsewhere, a non-numeric ClientCode throws and is reported by the
                        // outer catch.
                        int custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                        string branchNo = item.BranchNo;
                        // Null stays null and other values are trimmed, so "A1 " becomes "A1".
                        string d_branchno = item.d_branchno == null ? item.d_branchno : item.d_branchno.Trim();

                        LogWriter.Current.WriteText(AllowLogType.Debug, "生成二维码", string.Format("custid={0},branchNo={1},d_branchno={2}", custId, branchNo, d_branchno));

                        #region

                        var proxy = new ZzgConfigInfoRemote();
                        // Both lookups use the shop's own ShopCode, not the selected row's branch,
                        // and both must return "0000" before a code is requested.
                        var posinfoRes = proxy.GetPosinfoFromYunShang(Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode);
                        var vipInfoTempRes = proxy.GetVipConfigFromYunShang(new SaveVipConfigRequest() { CustId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode), BranchNo = SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ShopInfoSet.ShopCode });
                        #endregion 

                        if (posinfoRes.code == "0000" && vipInfoTempRes.code == "0000")
                        {
                            // Branch key is "branchNo#d_branchno", for example "001#A1"; when
                            // d_branchno is null, string.Format gives "001#".
                            var res = BusinessFactory.CreateBusinessBoss().GetwxaCodeunLimit(new CloudSupplyInput() { CustId = custId, BranchNo = string.Format("{0}#{1}", branchNo, d_branchno) });
                            if (res.code == "0000")
                            {
                                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    try
                                    {
                                        // PosInfo is null when the remote data is null, because
                                        // ConvertPosinfo returns null for null input.
                                        var scanCodeTag = new ScanCodeTagModel() { PosInfo = ConvertPosinfo(posinfoRes.data), VipNo = vipInfoTempRes.data };
                                        // Without a POS number, cashier code and member type, the
                                        // image is not shown and the user is told which settings
                                        // to fill in first.
                                        if (scanCodeTag.PosInfo == null || string.IsNullOrEmpty(scanCodeTag.PosInfo.CashNo) || string.IsNullOrEmpty(scanCodeTag.PosInfo.CashierNo) || string.IsNullOrEmpty(scanCodeTag.VipNo))
                                        {
                                            MsgAlertBox.Alert("提示", "当前无法下载，需要先配置[扫码购-扫码购设置-POS机号]跟[扫码购-扫码购设置-收银编码]\r\n[扫码购-会员设置-会员类别]");
                                        }
                                        else
                                        {
                                            var form = new ScanCodeByDownloadImgForm()
                                            {
                                                Tag = scanCodeTag,
                                                Owner = System.Windows.Application.Current.MainWindow
                                            };
                                            LogWriter.Current.WriteText(AllowLogType.Debug, "生成二维码", string.Format("res.data={0}", res.data));
                                            // res.data must be an absolute URI; a malformed value
                                            // throws, and the inner catch alerts with the data
                                            // included.
                                            form.SetImg(new BitmapImage(new Uri(res.data, System.UriKind.Absolute)));
                                            form.ShowDialog();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MsgAlertBox.Alert("提示", string.Format("二维码uri传递异常,ex:{0},data={1}", ex.Message, res.data));
                                        LogWriter.Current.WriteEx(AllowLogType.Error, "二维码uri传递异常!", ex);
                                    }
                                }));
                            }
                            else
                            {
                                MsgAlertBox.Alert("提示", string.Format("生成二维码异常!"));
                            }
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", string.Format("检验配置信息异常!"));
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgAlertBox.Alert("提示", string.Format("生成二维码异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "生成二维码异常!", ex);
                    }
                });
            }
        }

        /// <summary>
        /// Copies the five shared fields from the PDA posinfo model into the Data posinfo model;
        /// null input gives null output.
        /// </summary>
        private JalvaRen.Middleware.Model.Data.posinfo ConvertPosinfo(JalvaRen.Middleware.Model.PDA.posinfo pos)
        {
            JalvaRen.Middleware.Model.Data.posinfo posinfoTemp = null;
            if (pos != null)
            {
                posinfoTemp = new JalvaRen.Middleware.Model.Data.posinfo()
                {
                    BranchNo = pos.BranchNo,
                    CashierName = pos.CashierName,
                    CashierNo = pos.CashierNo,
                    CashNo = pos.CashNo,
                    CustId = pos.CustId
                };
            }
            return posinfoTemp;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="paramer"></param>
        private void OnEditCommand(object paramer)
        {
            var item = paramer as ZzgZfBranchInfoUI;
            if (item != null)
            {
                this._iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        int custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                        string branchNo = item.BranchNo;
                        ZzgConfigInfoRemote proxy = new ZzgConfigInfoRemote();
                        // Looks up the existing payment account for the row's branch.
                        DalvevioResult<payaccount> tempRes = proxy.QueryPayAccountInYunShang(custId, branchNo);
                        if (tempRes.code == "0000")
                        {
                            // A successful lookup with no data opens the form with an empty
                            // account, so a new configuration can be entered.
                            if (tempRes.data == null)
                            {
                                tempRes.data = new payaccount();
                            }
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // The form receives the wait circle, so its own remote work can
                                // show the same indicator.
                                var form = new ZzgZfAddForm(this._iWaitCircle, item.BranchNo, item.BranchName, tempRes.data);
                                // Confirming the form reloads the current page through
                                // Form_ConfirmEvent; each edit creates a new form and subscribes
                                // to it once.
                                form.ConfirmEvent += Form_ConfirmEvent;
                                form.Owner = System.Windows.Application.Current.MainWindow;
                                form.ShowDialog();
                            }));
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", string.Format("查询扫码购支付配置信息异常!"));
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgAlertBox.Alert("提示", string.Format("查询扫码购支付配置信息异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "查询扫码购支付配置信息异常!", ex);
                    }
                });
            }
        }

        /// <summary>
        /// 编辑支付回调
        /// </summary>
        private void Form_ConfirmEvent()
        {
            // Marshals onto the UI thread, then reloads the current page; because QueryData
            // re-reads SearchBranchName, any new search text is applied too.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                QueryData(this._ucPageControl.CurPageNum);
            }));
        }

        /// <summary>
        /// 解除绑定
        /// </summary>
        /// <param name="paramer"></param>
        private void OnUnbindingCommand(object paramer)
        {
            var item = paramer as ZzgZfBranchInfoUI;
            // The confirmation is asked before any remote work; declining does nothing.
            if (item != null && MsgAlertBox.Confirm("提示", "是否解除绑定!"))
            {
                this._iWaitCircle.BeginExecute(() =>
                {
                    try
                    {
                        int custId = Convert.ToInt32(SystemSetConfigHelper.Current.SystemSetModel.ShopInfo.ClientInfoSet.ClientCode);
                        string branchNo = item.BranchNo;
                        ZzgConfigInfoRemote proxy = new ZzgConfigInfoRemote();
                        var res = proxy.UnbindingPayAccountFromYunShang(new UnbindingPayAccoutnRequest() { CustId = custId, BranchNo = branchNo });
                        // A "0000" code means the call completed; res.data then says whether the
                        // unbind succeeded, and the page is reloaded in both cases.
                        if (res.code == "0000")
                        {
                            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // Reloads the same page so the row's Status reflects the new
                                // remote state.
                                QueryData(this._ucPageControl.CurPageNum);
                            }));
                            // Reports success or failure from res.data after the reload has been
                            // queued.
                            MsgAlertBox.Alert("提示", string.Format("解除绑定{0}!", res.data ? "成功" : "失败"));
                        }
                        else
                        {
                            MsgAlertBox.Alert("提示", string.Format("解除扫码购支付配置信息异常!"));
                        }
                    }
                    catch (Exception ex)
                    {
                        MsgAlertBox.Alert("提示", string.Format("解除扫码购支付配置信息异常,ex:{0}", ex.Message));
                        LogWriter.Current.WriteEx(AllowLogType.Error, "解除扫码购支付配置信息异常!", ex);
                    }
                });
            }
        }

        #endregion 事件方法
    }
}
