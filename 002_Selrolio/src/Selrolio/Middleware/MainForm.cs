/*
 * Runs the main window. It builds a tree of merchants and their branches from the shared
 * configuration, and starts, stops, adds or deletes a per-branch server core from button menus on
 * that tree. It also shows the selected branch's administrator, dealer grant and connection
 * status. The selected branch is stored as the IsSelect flag in the configuration;
 * SetSelectCustFrame reads it back, fills the right-hand panel and stores a SysLogChannel in
 * lblValCustBr.Tag, which the admin and dealer buttons read later. Two background loops, each
 * started once, poll the remote API and the databases and repaint the status labels on the UI
 * thread. When the Windows service is found installed, the form leaves starting and stopping cores
 * to it and only updates the configuration and the tree.
 */
using Selrolio.BI.Sys;
using Selrolio.BI.ServerCore;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Middleware.UI.Controls.SplitContainerEx;
using Selrolio.Middleware.UI.Controls.TreeViewEx;
using Selrolio.Model.Api;
using Selrolio.Model.Sys;
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Selrolio.Model.Api.Response;

namespace Selrolio.Middleware
{
    public partial class MainForm : BaseForm, IMainView
    {
        /// <summary>
        /// Created once in OnCreateControl and used to add an About entry to the window's system
        /// menu.
        /// </summary>
        private UI.Controls.SystemMenuNativeWindow _systemMenuNativeWindow;
        /// <summary>
        /// Shared menu instances. A branch node carries _bmStart while its core is stopped, which
        /// offers start, and _bmStop while it runs. Each handler swaps them with
        /// ReplaceTreeButtonMenu after changing IsEnable.
        /// </summary>
        private TreeButtonMenu _bmStart;
        private TreeButtonMenu _bmStop;

        /// <summary>
        /// The UI refresh loop. It stays null until MonitorStatus first runs; later calls see it is
        /// set and start nothing new.
        /// </summary>
        private Task _monitorTask;
        /// <summary>
        /// The polling loop that tests the API and the databases. It is started once, like
        /// _monitorTask.
        /// </summary>
        private Task _monitorDBAndApiTask;
        /// <summary>
        /// Stays true until the first polling pass has gone through every enabled branch that is
        /// not selected. That extra pass runs only once per process.
        /// </summary>
        private bool _isFristLoadMonitorTask = true;


        public MainForm()
        {
            InitializeComponent();
            // The handler later unboxes this Tag with a bool cast, so it must hold a bool before
            // the first click.
            this.picAdmin3ShowPwd.Tag = false;//初始密码加密显示
        }

        /// <summary>
        /// Skipped in the designer. Callbacks are registered before iniCustTree, so cores started
        /// from the tree report to this form. MonitorStatus runs after the tree exists, because its
        /// loops look nodes up by name.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                this.Text = "星河-云商通讯助手v" + AppConfigHelper.GetVersionInstrance();
                this.NIoc.Text = this.Text;
                this.lblValMpUrl.Text = AppConfigHelper._ManageHost;
                // This checks only that the service is installed. The flag is set to true here and
                // never reset. The start, stop and delete paths below, and the startup core
                // launch, skip running cores locally when it is set.
                var isServiceRunning = ProcessHelper.IsWinServiceInstalled();
                if (isServiceRunning)
                {
                    ApplicationRunType.isWinFormAndServiceRunning = true;
                }
                // 门店核心的启动结果都通知本窗口（含程序启动时没有启用、之后在树上启动的门店）
                ServerCoreBI.SetUIMainCallBack(UIMainNoticeCallBack, RestStartEndCallBack);
                iniCustTree();
                MonitorStatus();


                // KeyPreview lets the form see Ctrl+F before the focused child control handles the
                // key.
                this.KeyPreview = true;
                this.KeyDown += Frm_KeyDown;
            }
        }

        private void Frm_KeyDown(object sender, KeyEventArgs e)
        {
            // Requires Control alone. With Ctrl+Shift+F, Modifiers also contains Shift, so that
            // combination does not match.
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.F)
            {
                this.tsmiSearchClick(sender, e);
            }
        }

        public Form Self { get { return this; } }
        /// <summary>
        /// Minimizing hides the window and leaves only the tray icon; OpenWindow reverses both
        /// steps.
        /// </summary>
        public override void OnMinimizeBox(FormWindowState state)
        {
            NIoc.Visible = true;
            this.Hide();
        }
        /// <summary>
        /// Every close request asks the user first. InitData's callback captures the Tag of the
        /// checked radio button. "Exit" kills the process; any other choice hides the window to the
        /// tray. Dismissing the dialog without OK also cancels the close, so the form is never
        /// closed through this path.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            var result = string.Empty;
            var frm = new CloseChooseForm() { TopMost = true };
            frm.InitData(m =>
            {
                if (m != null)
                {
                    result = m.ToString();
                }
            });
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (result == "Exit")
                {
                    Exit();
                    return;
                }
                OnMinimizeBox(FormWindowState.Minimized);
                e.Cancel = true;
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// The tray icon is hidden and disposed before the kill so it does not stay in the
        /// notification area. Kill ends the process at once, taking the background loops and any
        /// running cores with it.
        /// </summary>
        private void Exit()
        {
            NIoc.Visible = false;
            NIoc.Dispose();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// 1000 is the command id handed to AppendMenu; its callback opens the About dialog
        /// modally.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_systemMenuNativeWindow == null)
                _systemMenuNativeWindow = new UI.Controls.SystemMenuNativeWindow(this);

            _systemMenuNativeWindow.InertSeparator(7);
            _systemMenuNativeWindow.AppendMenu(1000, "关于...(&A)", (p1, p2) =>
            {
                AboutForm frm = new AboutForm();
                frm.ShowDialog();
            });
        }
        /// <summary>
        /// The inverse of OnMinimizeBox: the window is shown again and the tray icon is hidden.
        /// </summary>
        private void OpenWindow()
        {
            Show();
            NIoc.Visible = false;
        }
        private void NIoc_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenWindow();
        }

        private void tsmOpen_Click(object sender, EventArgs e)
        {
            OpenWindow();
        }
        /// <summary>
        /// The tray Exit item offers the same choice as closing the window, but there is no close
        /// event to cancel. If the dialog is dismissed without OK, nothing changes.
        /// </summary>
        private void tmsExit_Click(object sender, EventArgs e)
        {
            var result = string.Empty;
            var frm = new CloseChooseForm() { TopMost = true };
            frm.InitData(m =>
            {
                if (m != null)
                {
                    result = m.ToString();
                }
            });
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (result == "Exit")
                {
                    this.Exit();
                    return;
                }
                this.OnMinimizeBox(FormWindowState.Minimized);
            }
        }

        /// <summary>
        /// 关于
        /// </summary>
        private void tsmiAbout_Click(object sender, EventArgs e)
        {
            // Each of these menu handlers opens its dialog modally and keeps no reference to it
            // afterwards.
            var frm = new AboutForm();
            frm.ShowDialog();
        }

        private void tsmiUpgradeSet_Click(object sender, EventArgs e)
        {
            var frm = new UpgradeSetForm();
            frm.ShowDialog();
        }
        private void LogUpload_tsm_Click(object sender, EventArgs e)
        {
            var frm = new LogUploadForm();
            frm.ShowDialog();
        }
        private void JobStatus_tsm_Click(object sender, EventArgs e)
        {
            var frm = new JobsRunForm();
            frm.ShowDialog();
        }

        /// <summary>
        /// SearchConfirmClick is subscribed as the search form's confirm callback, and its bool
        /// result goes back to that form.
        /// </summary>
        private void tsmiSearchClick(object sender, EventArgs e)
        {
            var frm = new SearchCustBrForm();
            frm.ConfirmCallBack += SearchConfirmClick;
            frm.ShowDialog();
        }

        /// <summary>
        /// Only the top-level merchant nodes are scanned, by substring of their "[id]name" text.
        /// Input "12" matches "[123]Shop", and also any name that contains "12"; the first match
        /// wins. The trailing add node has blank text and is skipped. The merchant's first branch
        /// is selected by calling the BeforeSelect handler directly, which updates IsSelect and
        /// repaints the panel without setting treeCusts.SelectedNode.
        /// </summary>
        private bool SearchConfirmClick(string input)
        {
            foreach (TreeNodeEx item in treeCusts.Nodes)
            {
                if (!string.IsNullOrWhiteSpace(item.Text) && item.Text.Contains(input))
                {
                    item.Expand();
                    item.EnsureVisible();
                    treeCustNodeBeforeSelect(null, new TreeViewCancelEventArgs(item.FirstNode, false, TreeViewAction.Unknown));
                    treeCusts.Refresh();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 服务列表
        /// </summary>
        #region 服务列表
        private void iniCustTree()
        {
            treeCusts.IsMainFormCustTree = true;
            //顺序不能改变，必须先Add一次节点
            treeCusts.BeforeSelect += treeCustNodeBeforeSelect;
            // The handlers are bound here once. The start menu carries start and delete, and the
            // stop menu carries stop and delete, as their arguments show.
            _bmStart = CustTreeButtonMenuHelper.GetStartBtnMenu(treeCusts, treeCustStartServerClick, treeCustDeleteServerClick);
            _bmStop = CustTreeButtonMenuHelper.GetStopBtnMenu(treeCusts, treeCustStopServerClick, treeCustDeleteServerClick);

            TreeNodeEx selectNode = null;
            // Merchant nodes are named by CustId and branch nodes by "CustId#BranchNo". For CustId
            // 123 and branch "01" the branch node is named "123#01". Later Find and GetAllNodes
            // lookups depend on these names.
            foreach (var custItem in CustConfigHelper.GetInstrance())
            {
                var custNode = treeCusts.AddTreeNode("[" + custItem.CustId + "]" + custItem.CustName);
                custNode.Name = custItem.CustId.ToString();
                foreach (var brItem in custItem.CustConfigBrs)
                {
                    // An enabled branch counts as running, so it gets the stop menu.
                    var btnMenu = brItem.CustSet.IsEnable == "1" ? _bmStop : _bmStart;
                    var brNode = custNode.AddTreeNode(PadCenter6Length(brItem.BranchNo), btnMenu);
                    brNode.Tag = brItem;
                    brNode.Name = custItem.CustId.ToString() + "#" + brItem.BranchNo;
                    // If several branches are flagged, the last one visited decides which merchant
                    // is expanded.
                    if (brItem.CustSet.IsSelect == "1")
                    {
                        selectNode = brNode;
                    }
                }
            }
            // The blank node carries the Add menu and must stay last. CustSaveSuccessCallBack
            // inserts new merchants just before it.
            treeCusts.AddTreeNode("", CustTreeButtonMenuHelper.GetAddBtnMenu(treeCusts, treeCustAddServerClick));
            if (selectNode != null)
            {
                selectNode.Parent.Expand();
                SetSelectCustFrame();
            }
            else
            {
                SetNoSelectCustFrame();
            }

            //程序启动读取系统设置记录信息
            #region 程序启动读取系统设置记录信息
            if (!ApplicationRunType.isWinFormAndServiceRunning)
            {
                // Starting cores is deferred through BeginInvoke, so it runs after loading
                // finishes and the form can own the loading dialog. Any IsEnable value other than
                // "0" counts as enabled here, and the blank value does too. Elsewhere the code
                // tests for "1".
                BeginInvoke(new Action(() =>
                {
                    var loadFrm = new LoadingForm();
                    loadFrm.ShowDialog(this, m =>
                    {
                        Thread.Sleep(100);
                        foreach (var cust in CustConfigHelper.GetInstrance())
                        {
                            foreach (var br in cust.CustConfigBrs)
                            {
                                if (br.CustSet.IsEnable != "0")
                                {
                                    // ObjectFactoryHelper hands out one core per channel, so later
                                    // lookups with the same channel get this instance back.
                                    var serverCoreBI = ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(cust.CustId, br.BranchNo, cust.ProductCode));
                                    serverCoreBI.UIMainNoticeCallBack += UIMainNoticeCallBack;
                                    serverCoreBI.UIMainRestStartEndCallBack += RestStartEndCallBack;
                                    serverCoreBI.Start();
                                }
                            }
                        }
                    }, null);
                }));
            }
            #endregion

        }
        /// <summary>
        /// Centres a branch number in six characters. "12" gives left pad (6-2)/2 = 2 and right pad
        /// 6-2-2 = 2, so the result is "  12  ". "123" gives 1 and 2, so the result is " 123  ". A
        /// string of six or more characters is returned unchanged. With null, the lifted comparison
        /// is false and null is returned.
        /// </summary>
        string PadCenter6Length(string br)
        {
            if (br?.Length < 6)
            {
                int leftPad = (6 - br.Length) / 2;
                int rightPad = 6 - leftPad - br.Length;
                return new string(' ', leftPad) + br + new string(' ', rightPad);
            }
            return br;
        }
        /// <summary>
        /// Cores may call this from their own threads, so it re-posts itself to the UI thread and
        /// returns. On failure the node is searched for by the channel name at every level and
        /// switched back to the start menu so the user can try again. Success changes nothing.
        /// </summary>
        void UIMainNoticeCallBack(SysLogChannel sysLogChannel, bool isSuccess, string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UIMainNoticeCallBack(sysLogChannel, isSuccess, msg)));
                return;
            }
            if (!isSuccess)
            {
                MessageBoxEx.Notice(sysLogChannel.Channel + "执行异常:" + msg);
                var node = (TreeNodeEx)treeCusts.Nodes.Find(sysLogChannel?.Channel, true).FirstOrDefault();
                if (node != null)
                {
                    node.ReplaceTreeButtonMenu(_bmStart);
                }
            }
        }

        /// <summary>
        /// Forwards the REST start result to the server settings tab. It always posts through that
        /// control's BeginInvoke, so SetControlValues runs later on its UI thread.
        /// </summary>
        void RestStartEndCallBack(SysLogChannel sysLogChannel, string ip, string port, bool isSuccess, string msg)
        {
            Action<string, string, bool, string> act = serviceSetForm1.SetControlValues;
            serviceSetForm1.BeginInvoke(act, new object[] { ip, port, isSuccess, msg });
        }

        /// <summary>
        /// With one or more merchants present, the user must confirm first. Adding is refused only
        /// once more than 50 merchants exist: with exactly 50, Count &gt; 50 is false and the form
        /// still opens.
        /// </summary>
        public void treeCustAddServerClick(ButtonItemClickEventArgs e)
        {
            if (CustConfigHelper.GetInstrance().Count >= 1)
            {
                var msg = MessageBoxEx.Show("加入多个商户时，安卓自助收银需要升级到新版本", "提示", MessageBoxButtons.OKCancel);
                if (msg != DialogResult.OK)
                    return;
            }
            if (CustConfigHelper.GetInstrance().Count > 50)
            {
                MessageBoxEx.Show("加入多个商户时，每个助手至多可以加入50个商户", "提示");
                return;
            }
            var frm = new CustConfigForm();
            frm.CustSaveSuccessCallBack += CustSaveSuccessCallBack;
            frm.ShowDialog();
        }

        /// <summary>
        /// 商户门店保存成功回调：加入配置文件并启动服务
        /// </summary>
        /// <param name="custInfo"></param>
        /// <param name="brInfo"></param>
        private void CustSaveSuccessCallBack(CustConfigModel custInfo, CustConfigBrsModel brInfo)
        {
            // "0" stops here and nothing is written. "1" places the branch under the existing
            // merchant node, found by name. Any other value creates a new merchant node.
            var isAddSuccess = CustConfigHelper.AddAndCheckCustConfig(custInfo, brInfo);
            if (isAddSuccess == "0")
            {
                MessageBoxEx.Show(this, "该商户已经配置过了");
                return;
            }
            CustConfigHelper.UpdateCustConfigFile();

            if (isAddSuccess == "1")
            {
                var custNode = (TreeNodeEx)treeCusts.Nodes.Find(custInfo.CustId.ToString(), false).FirstOrDefault();
                // A newly saved branch gets the stop menu, so it is shown as running straight
                // away.
                var brNode = custNode.AddTreeNode(PadCenter6Length(brInfo.BranchNo), _bmStop);
                brNode.Tag = brInfo;
                brNode.Name = custInfo.CustId.ToString() + "#" + brInfo.BranchNo;
            }
            else
            {
                // The top-level count includes the trailing add node. With 2 merchants plus that
                // node, the count is 3 and the insert goes at index 2, which keeps the add node
                // last.
                var nodeCount = treeCusts.GetNodeCount(false);
                var custNode = treeCusts.InsertTreeNode(nodeCount - 1, "[" + custInfo.CustId + "]" + custInfo.CustName);
                custNode.Name = custInfo.CustId.ToString();
                var brNode = custNode.AddTreeNode(PadCenter6Length(brInfo.BranchNo), _bmStop);
                brNode.Tag = brInfo;
                brNode.Name = custInfo.CustId.ToString() + "#" + brInfo.BranchNo;
                // Only the new-merchant path reacts to IsSelect.
                if (brInfo.CustSet.IsSelect == "1")
                {
                    custNode.Expand();
                    SetSelectCustFrame();
                }
            }

            // With the service installed, the method returns here. It starts no core, writes no
            // assistant-run record and makes no MonitorStatus call.
            if (!ProcessHelper.IsWinServiceInstalled())
            {
                var loadFrm = new LoadingForm();
                loadFrm.ShowDialog(this, x =>
                {
                    Thread.Sleep(100);
                    var sysLogChannel = SysLogChannel.GetInstrance(custInfo.CustId, brInfo.BranchNo, custInfo.ProductCode);
                    //如果商户/门店已经配置过，但数据库换了，需要重启服务
                    var currCustConStr = ObjectFactoryHelper<CurrCustConStr>.TryGet(sysLogChannel);
                    // The stored string is replaced only when one already exists for this channel
                    // and the new one is not blank.
                    if (!string.IsNullOrWhiteSpace(currCustConStr?.Value) && !string.IsNullOrWhiteSpace(brInfo.SqlConStr))
                    {
                        currCustConStr.Value = brInfo.SqlConStr;//重启一次
                    }
                    var serverCoreBI = ObjectFactoryHelper<ServerCoreBI>.GetInstrance(sysLogChannel);
                    // Callbacks are attached only while none are set, so adding a branch back to
                    // an existing core does not subscribe twice.
                    if (serverCoreBI.UIMainNoticeCallBack == null)
                    {
                        serverCoreBI.UIMainNoticeCallBack += UIMainNoticeCallBack;
                        serverCoreBI.UIMainRestStartEndCallBack += RestStartEndCallBack;
                    }
                    serverCoreBI.Start();
                }, null); 
            }
            else{ return; }
            #region 新增通讯助手到服务器及检查助手是否可以关闭
            // Records the assistant as running for this product and connection string.
            // MonitorStatus then starts only the loops that are still null, which after OnLoad is
            // normally neither.
            SysBI.InsertUpdateAssistanRun(custInfo.ProductCode, brInfo.SqlConStr, "1");
            MonitorStatus();

            // Only for product code "15", a fire-and-forget task posts the channel serials to
            // delete. For CustId 123 and branch "01" the serials are
            // "ChannelValue#123,ChannelValue#123#01". Errors are only logged.
            if (custInfo.ProductCode == "15")
            {
                Task.Factory.StartNew(() =>
                {
                    try
                    {
                        var serialNo = "ChannelValue#" + custInfo.CustId.ToString() + ",ChannelValue#" + custInfo.CustId.ToString() + "#" + brInfo.BranchNo;
                        var url = AppConfigHelper._baseUrl + "/api/base/ClientSync/DeleteCustGroupBySerialNo2";
                        var json = JsonHelper.ToJsonStr(new { custId = custInfo.CustId, serialNo = serialNo });
                        HttpHelper.PostHttp(null, url, json);
                    }
                    catch (Exception ex)
                    {
                        SysLogHelper.Error(null, ex);
                    }
                });
            } 
        
            #endregion

        }

        /// <summary>
        /// 停止服务
        /// </summary>
        /// <param name="e"></param>
        public void treeCustStopServerClick(ButtonItemClickEventArgs e)
        {
            // Inside the loading dialog, the core is stopped and the branch is marked
            // disconnected, so the next refresh shows the database as failed. Then IsEnable "0" is
            // saved and the menu is swapped. With the service installed, only the stored flag and
            // the menu change.
            var loadFrm = new LoadingForm();
            loadFrm.ShowDialog(this, x =>
            {
                Thread.Sleep(100);
                var node = (TreeNodeEx)e.Node;
                var br = (CustConfigBrsModel)node.Tag;//必须先停止，否则会造成共享缓存
                var config = CustConfigHelper.GetCustConfig(br);
                if (!ApplicationRunType.isWinFormAndServiceRunning)
                {
                    var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, br.BranchNo, config.Item1.ProductCode);
                    ObjectFactoryHelper<ServerCoreBI>.GetInstrance(sysLogChannel).Stop();
                    ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(sysLogChannel).IsDBConnected = false;
                }
                config.Item2.CustSet.IsEnable = "0";
                CustConfigHelper.UpdateCustSetFile();
                node.ReplaceTreeButtonMenu(_bmStart);
            }, null);
        }

        /// <summary>
        /// 关闭服务菜单
        /// </summary>
        /// <param name="treeNode"></param>
        public void treeCustStopServerClick(TreeNode treeNode)
        {
            // Takes the node directly instead of a click event and runs the same steps. The
            // monitor loops use it to stop every branch of a merchant whose version check fails.
            var loadFrm = new LoadingForm();
            loadFrm.ShowDialog(this, x =>
            {
                Thread.Sleep(100);
                var node = (TreeNodeEx)treeNode;
                var br = (CustConfigBrsModel)node.Tag;//必须先停止，否则会造成共享缓存
                var config = CustConfigHelper.GetCustConfig(br);
                if (!ApplicationRunType.isWinFormAndServiceRunning)
                {
                    var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, br.BranchNo, config.Item1.ProductCode);
                    ObjectFactoryHelper<ServerCoreBI>.GetInstrance(sysLogChannel).Stop();
                    ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(sysLogChannel).IsDBConnected = false;
                }
                config.Item2.CustSet.IsEnable = "0";
                CustConfigHelper.UpdateCustSetFile();
                node.ReplaceTreeButtonMenu(_bmStart);
            }, null);
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="e"></param>
        public void treeCustStartServerClick(ButtonItemClickEventArgs e)
        {
            var loadFrm = new LoadingForm();
            loadFrm.ShowDialog(this, x =>
            {
                Thread.Sleep(100);
                var node = (TreeNodeEx)e.Node;
                var br = (CustConfigBrsModel)node.Tag;
                var config = CustConfigHelper.GetCustConfig(br);
                // If the version check fails, nothing is saved and the node keeps its start menu.
                if (!SysBI.CheckHCMVersion(config.Item1.ProductCode, config.Item2.SqlConStr))
                {
                    MessageBoxEx.Notice("当前选择的数据库与上一步选择的产品类型不匹配!");
                    return;
                }
                if (!ApplicationRunType.isWinFormAndServiceRunning)
                {
                    var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, br.BranchNo, config.Item1.ProductCode);
                    ObjectFactoryHelper<ServerCoreBI>.GetInstrance(sysLogChannel).Start();
                } 
                config.Item2.CustSet.IsEnable = "1";
                CustConfigHelper.UpdateCustSetFile();
                node.ReplaceTreeButtonMenu(_bmStop);
            }, null);
        }

        /// <summary>
        /// 删除服务
        /// </summary>
        /// <param name="e"></param>
        public void treeCustDeleteServerClick(ButtonItemClickEventArgs e)
        {
            // The identity comes from the node's Tag. A branch with no sibling removes its whole
            // merchant from the configuration and the tree and clears the right panel, even when
            // that branch was not the selected one. Otherwise only the branch is removed.
            if (MessageBoxEx.Show("确定删除？") == DialogResult.OK)
            {
                var custId = ((CustConfigBrsModel)e.Node.Tag).CustSet.CustId;
                var branchNo = ((CustConfigBrsModel)e.Node.Tag).BranchNo;
                if (!ApplicationRunType.isWinFormAndServiceRunning)
                {
                    var config = CustConfigHelper.GetCustConfig(custId, branchNo);
                    ObjectFactoryHelper<ServerCoreBI>.GetInstrance(SysLogChannel.GetInstrance(custId, branchNo, config.Item1.ProductCode)).Stop();
                }
                if (e.Node.PrevNode == null && e.Node.NextNode == null)
                {
                    CustConfigHelper.RemoveFirstLevel(custId);
                    e.Node.Parent.Remove();//删除商户
                    SetNoSelectCustFrame();
                }
                else
                {
                    CustConfigHelper.RemoveSecLevel(custId, branchNo);
                    e.Node.Remove();//删除门店
                }
            }
        }
        /// <summary>
        /// 渲染右侧界面节点事件
        /// </summary>
        public void treeCustNodeBeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Clicking a merchant only expands it. Selection is not cancelled, so the node can
            // still become selected while the panel stays unchanged. A branch click clears
            // IsSelect on every branch, sets it on this one and saves, so exactly one branch is
            // flagged.
            if (e.Node.Level == 0)
            {
                e.Node.Expand();
                return;
            }
            foreach (var custItem in CustConfigHelper.GetInstrance())
            {
                foreach (var brItem in custItem.CustConfigBrs)
                {
                    brItem.CustSet.IsSelect = "0";
                }
            }
            ((CustConfigBrsModel)e.Node.Tag).CustSet.IsSelect = "1";
            CustConfigHelper.UpdateCustSetFile();
            SetSelectCustFrame();
        }

        /// <summary>
        /// 未选中门店时显示提示
        /// </summary>
        private void SetNoSelectCustFrame()
        {
            lblNoSelectCust.Visible = true;
            panelSelectCust.Visible = false;
        }

        /// <summary>
        /// 设置挡前门店设置
        /// </summary>
        private void SetSelectCustFrame()
        {
            // Reads the selection back from the configuration rather than from the tree. With
            // CustId 123, branch "01" and names "Shop" and "Main", the label reads
            // "[123-01]Shop-Main". The channel kept in the Tag is what the QR, unbind and dealer
            // buttons use.
            var config = CustConfigHelper.GetSelectCustConfig();
            if (config == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, config.Item2.BranchNo, config.Item1.ProductCode);
            lblValCustBr.Text = string.Format("[{0}-{1}]{2}-{3}", sysLogChannel.custId, sysLogChannel.branchNo, config.Item1.CustName, config.Item2.BranchName);
            lblValCustBr.Tag = sysLogChannel;

            //查询当前绑定的管理员
            LoadAdminData(sysLogChannel);
            //查询当前绑定的经销商
            LoadOrganData(sysLogChannel);

            // The panel is shown only after both remote lookups have filled it.
            lblNoSelectCust.Visible = false;
            panelSelectCust.Visible = true;
        }



        /// <summary>
        /// 查看门店设置按钮
        /// </summary>
        private void btnQueryCustBr_Click(object sender, EventArgs e)
        {
            // Opens the configuration form in view mode. SetPageStatusIsSee is called from Load so
            // the form's controls exist by then.
            var config = CustConfigHelper.GetSelectCustConfig();
            if (config == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            var form = new CustConfigForm();
            form.Load += (x, y) =>
            {
                form.SetPageStatusIsSee(config.Item1, config.Item2);
            };
            form.ShowDialog();
        }
        #endregion

        /// <summary>
        /// 监控
        /// </summary>
        private void MonitorStatus()
        {
            #region 服务及数据库监控
            // Both loops are created only while their field is null, so calling this from OnLoad
            // and again after an add starts each loop once.
            var list = CustConfigHelper.GetInstrance();
            if (list.Count < 0)
                return;
            // Each pass waits 1 s, posts a test body to the API status endpoint and stores the
            // result in the static IsApiWorking. The selected branch's database is tested only
            // while the branch is enabled; otherwise it is marked disconnected. The first pass
            // also checks the other enabled branches. An exception outside the inner catches is
            // logged and ends the loop for good.
            _monitorDBAndApiTask = _monitorDBAndApiTask == null ? Task.Factory.StartNew(() =>
            {
                try
                {
                    var requestUrl = AppConfigHelper._baseJobUrl + "/api/base/ClientSync/CheckWebApiStatus";
                    var postData = "{\"Val\":\"Test\"}";
                    while (true)
                    {
                        Thread.Sleep(1000);
                        var result = HttpHelper.PostHttp(null, requestUrl, postData);
                        UIMainMonitorModel.IsApiWorking = result.Item1;
                        if (!result.Item1)
                        {
                            SysLogHelper.Error(null, "服务连接失败", result.Item2);
                        }
                        var config = CustConfigHelper.GetSelectCustConfig();
                        if (config != null)
                        {
                            var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, config.Item2.BranchNo, config.Item1.ProductCode);
                            var model = ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(sysLogChannel);
                            try
                            {
                                // A test that throws leaves the previous IsDBConnected value in
                                // place.
                                model.IsDBConnected = config.Item2.CustSet.IsEnable == "1" ? SysBI.TestConnection(config.Item2.SqlConStr) : false;
                            }
                            catch (Exception ex)
                            {
                                SysLogHelper.Error(sysLogChannel, ex);
                            }
                        }
                        if (_isFristLoadMonitorTask)
                        {
                            // The flag is cleared before the branches are visited, so this pass
                            // never repeats, even if some branches fail.
                            _isFristLoadMonitorTask = false;
                            foreach (var cust in list)
                            {
                                foreach (var br in cust.CustConfigBrs)
                                {
                                    if (br.CustSet.IsSelect != "1" && br.CustSet.IsEnable == "1")
                                    {
                                        var sysLogChannel = SysLogChannel.GetInstrance(cust.CustId, br.BranchNo, cust.ProductCode);
                                        var model = ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(sysLogChannel);
                                        try
                                        {
                                            model.IsDBConnected = SysBI.TestConnection(br.SqlConStr);
                                            SysBI.InsertUpdateAssistanRun(cust.ProductCode, br.SqlConStr, "1");
                                            if (!SysBI.CheckHCMVersion(cust.ProductCode, br.SqlConStr))
                                            {
                                                // The tree work runs on the UI thread. On a
                                                // version mismatch, every branch of the merchant is
                                                // stopped.
                                                this.Invoke(new Action(() =>
                                                {
                                                    foreach (TreeNode item in treeCusts.GetAllNodes().Find(m => m.Name == cust.CustId.ToString()).Nodes)
                                                    {
                                                        treeCustStopServerClick(item);
                                                    }
                                                }));
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            SysLogHelper.Error(sysLogChannel, ex);
                                        }
                                    }
                                }
                            }
                        }
                        // After the first pass the loop waits 10 minutes (600000 ms) between
                        // polls, so the API status label can lag that long.
                        Thread.Sleep(600000);//10分钟监控一次
                    }
                }
                catch (Exception ex)
                {
                    SysLogHelper.Error(null, ex);
                }
            }) : _monitorDBAndApiTask;
            #endregion

            #region 数据库及接口监控
            // Each cycle waits 3 s, repaints on the UI thread, then waits 10 s, about 13 s per
            // cycle. The _Old values are static and shared by every channel, so labels are
            // repainted only when a value differs from what was last painted. After switching
            // branches, a field is repainted only if the new branch's value is different.
            _monitorTask = _monitorTask == null ? Task.Factory.StartNew(() =>
            {
                try
                {
                    while (true)
                    {
                        Thread.Sleep(3000);
                        // Invoke is synchronous. If the window's handle is gone it throws, and the
                        // outer catch logs the error and ends the loop.
                        this.Invoke(new Action(() =>
                        {
                            #region  广域网监控
                            if (UIMainMonitorModel.IsApiWorking_Old != UIMainMonitorModel.IsApiWorking)
                            {
                                UIMainMonitorModel.IsApiWorking_Old = UIMainMonitorModel.IsApiWorking;
                                if (UIMainMonitorModel.IsApiWorking)
                                {
                                    lblInternetMonitor.Text = "服务连接成功";
                                    lblInternetMonitor.ForeColor = Color.Black;
                                    picBoxInternetMonitor.BackgroundImage = Middleware.Properties.Resources.ico_success;
                                }
                                else
                                {
                                    lblInternetMonitor.Text = "服务连接失败";
                                    lblInternetMonitor.ForeColor = Color.Red;
                                    picBoxInternetMonitor.BackgroundImage = Middleware.Properties.Resources.ico_fail;
                                }
                            }
                            #endregion
                            #region  单店服务及数据库
                            var config = CustConfigHelper.GetSelectCustConfig();
                            if (config != null)
                            {
                                var sysLogChannel = SysLogChannel.GetInstrance(config.Item1.CustId, config.Item2.BranchNo, config.Item1.ProductCode);
                                var model = ObjectFactoryHelper<UIMainMonitorModel>.GetInstrance(sysLogChannel);
                                if (UIMainMonitorModel.IsDBConnected_Old != model.IsDBConnected)
                                {
                                    UIMainMonitorModel.IsDBConnected_Old = model.IsDBConnected;
                                    if (model.IsDBConnected)
                                    {
                                        lblDBMonitor.Text = "数据库连接成功";
                                        lblDBMonitor.ForeColor = Color.Black;
                                        picBoxDBMonitor.BackgroundImage = Middleware.Properties.Resources.ico_success;
                                    }
                                    else
                                    {
                                        lblDBMonitor.Text = "数据库连接失败";
                                        lblDBMonitor.ForeColor = Color.Red;
                                        picBoxDBMonitor.BackgroundImage = Middleware.Properties.Resources.ico_fail;
                                    }
                                }
                                #region 消息双工服务
                                if (UIMainMonitorModel.IsDuplexWorking_Old != model.IsDuplexWorking)
                                {
                                    UIMainMonitorModel.IsDuplexWorking_Old = model.IsDuplexWorking;
                                    // -1 hides the indicator, 1 shows success, and any other value
                                    // shows failure.
                                    if (model.IsDuplexWorking != -1)
                                    {
                                        bool isSuccess = model.IsDuplexWorking == 1;
                                        picBoxWCFMonitor.Visible = true;
                                        lblWCFMonitor.Visible = true;
                                        picBoxWCFMonitor.BackgroundImage = GetStatusIco(isSuccess);
                                        lblWCFMonitor.ForeColor = isSuccess ? Color.Black : Color.Red;
                                        lblWCFMonitor.Text = isSuccess ? "双工服务连接成功" : "双工服务连接失败";
                                    }
                                    else
                                    {
                                        picBoxWCFMonitor.Visible = false;
                                        lblWCFMonitor.Visible = false;
                                    }
                                }
                                // The two Dwt icons are repainted together when either value
                                // changes; whether they are visible depends on Dwt1 alone.
                                if (UIMainMonitorModel.IsDwt1DuplexWorking_Old != model.IsDwt1DuplexWorking || UIMainMonitorModel.IsDwt2DuplexWorking_Old != model.IsDwt2DuplexWorking)
                                {
                                    UIMainMonitorModel.IsDwt1DuplexWorking_Old = model.IsDwt1DuplexWorking;
                                    UIMainMonitorModel.IsDwt2DuplexWorking_Old = model.IsDwt2DuplexWorking;
                                    if (model.IsDwt1DuplexWorking != -1)
                                    {
                                        picBoxWCFMonitorDwt1.Visible = true;
                                        picBoxWCFMonitorDwt2.Visible = true;
                                        picBoxWCFMonitorDwt1.BackgroundImage = GetStatusIco(model.IsDwt1DuplexWorking == 1);
                                        picBoxWCFMonitorDwt2.BackgroundImage = GetStatusIco(model.IsDwt2DuplexWorking == 1);
                                    }
                                    else
                                    {
                                        picBoxWCFMonitorDwt1.Visible = false;
                                        picBoxWCFMonitorDwt2.Visible = false;
                                    }
                                }
                                // The two Boss icons are repainted together when either of their
                                // values changes.
                                if (UIMainMonitorModel.IsBoss1DuplexWorking_Old != model.IsBoss1DuplexWorking || UIMainMonitorModel.IsBoss2DuplexWorking_Old != model.IsBoss2DuplexWorking)
                                {
                                    UIMainMonitorModel.IsBoss1DuplexWorking_Old = model.IsBoss1DuplexWorking;
                                    UIMainMonitorModel.IsBoss2DuplexWorking_Old = model.IsBoss2DuplexWorking;
                                    if (model.IsDwt1DuplexWorking != -1)
                                    {
                                        picBoxWCFMonitorBoss1.Visible = true;
                                        picBoxWCFMonitorBoss2.Visible = true;
                                        picBoxWCFMonitorBoss1.BackgroundImage = GetStatusIco(model.IsBoss1DuplexWorking == 1);
                                        picBoxWCFMonitorBoss2.BackgroundImage = GetStatusIco(model.IsBoss2DuplexWorking == 1);
                                    }
                                    else
                                    {
                                        picBoxWCFMonitorBoss1.Visible = false;
                                        picBoxWCFMonitorBoss2.Visible = false;
                                    }
                                }
                                #endregion

                                //本门店启动后更新服务日志信息
                                SysBI.InsertUpdateAssistanRun(config.Item1.ProductCode, config.Item2.SqlConStr, "1");
                                #region 商户被禁用时，停用门店
                                try
                                {
                                    // Runs on every cycle for the selected branch while it is
                                    // enabled. A failed version check stops every branch of its
                                    // merchant. Each stop saves IsEnable "0", so the next cycle
                                    // skips the check.
                                    if (config.Item2.CustSet.IsEnable == "1" && !SysBI.CheckHCMVersion(config.Item1.ProductCode, config.Item2.SqlConStr))
                                    {
                                        foreach (TreeNode item in treeCusts.GetAllNodes().Find(m => m.Name == config.Item1.CustId.ToString()).Nodes)
                                        {
                                            treeCustStopServerClick(item);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    SysLogHelper.Error(null, ex);
                                }
                                #endregion
                            }
                            #endregion
                        }));
                        Thread.Sleep(10000); //10秒钟监控一次
                    }
                }
                catch (Exception ex)
                {
                    SysLogHelper.Error(null, ex);
                }
            }) : _monitorTask; 
            #endregion
        }

        private Bitmap GetStatusIco(bool isSuccess)
        {
            return isSuccess ? Middleware.Properties.Resources.ico_success : Middleware.Properties.Resources.ico_fail;
        }

        private void lblValMpUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the configured management host set in OnLoad with the shell's default handler.
            System.Diagnostics.Process.Start(this.lblValMpUrl.Text);
        }

        /// <summary>
        /// Shows one of three admin panels. If a bound admin exists, panelAdmin2 shows the nickname
        /// and mobile. Otherwise, if an account with a password exists, panelAdmin3 shows the
        /// account and keeps the real password in the label's Tag behind a mask. In every other
        /// case panelAdmin1 offers a QR code. A failed first request shows a notice but still falls
        /// through to the second lookup.
        /// </summary>
        private void LoadAdminData(SysLogChannel sysLogChannel)
        {
            var resultBingding = HttpHelper.PostHttp<KmmResult<manageinfo>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/manage/GetManageInfo", new { custId = sysLogChannel.custId });
            if (!resultBingding.Item1 || (resultBingding.Item2?.code != "0000"))
            {
                MessageBoxEx.Notice("获取管理员失败!");
            }
            if (resultBingding.Item2?.data != null)
            {
                lblValAdmin2NickName.Text = resultBingding.Item2.data?.NickName;
                lblValAdmin2Mobile.Text = resultBingding.Item2.data?.Mobile;
                panelAdmin1.Visible = false;
                panelAdmin2.Visible = true;
                panelAdmin3.Visible = false;
                panelAdmin2.BringToFront();
                // panelAdmin2 is moved to a fixed position each time it is shown.
                panelAdmin2.Location = new Point(201, 63);
            }
            else
            {
                var resultUserNobinding = HttpHelper.PostHttp<KmmResult<manageinfo1>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/manage/GetManageInfo1", new { custId = sysLogChannel.custId });
                if (resultUserNobinding.Item1 && resultUserNobinding.Item2?.code == "0000" && resultUserNobinding.Item2?.data != null && !string.IsNullOrWhiteSpace(resultUserNobinding.Item2?.data.Password))
                {
                    lblValAdmin3Pwd.Text = "******";
                    lblValAdmin3Pwd.Tag = resultUserNobinding.Item2.data.Password;
                    lblValAdmin3Account.Text = resultUserNobinding.Item2.data.UserNo;
                    panelAdmin1.Visible = false;
                    panelAdmin2.Visible = false;
                    panelAdmin3.Visible = true;
                    panelAdmin3.BringToFront();
                }
                else
                {
                    panelAdmin1.Visible = true;
                    panelAdmin2.Visible = false;
                    panelAdmin3.Visible = false;
                    panelAdmin1.BringToFront();
                }
            }
        }

        /// <summary>
        /// 扫二维码获取激活信息
        /// </summary>
        private void btnAdminQrCreate_Click(object sender, EventArgs e)
        {
            // The Tag is null until SetSelectCustFrame has run for some branch. The body is built
            // by string concatenation with the numeric custId. When the scan dialog closes, the
            // admin data is reloaded so a new binding shows.
            var sysLogChannel = (SysLogChannel)lblValCustBr.Tag;
            if (sysLogChannel == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            var resultOrgan = HttpHelper.PostHttp(null, AppConfigHelper._baseUrl + "/api/base/manage/CreateQrCode", "{\"CustId\":" + sysLogChannel.custId + "}");
            if (resultOrgan.Item1)
            {
                var result = JsonHelper.ToJsonT<KmmResult<byte[]>>(resultOrgan.Item2);
                if (result.code == "0000")
                {
                    var frm = new ScanCodeForm();
                    frm.SetImg(ConvertHelper.ByteArrayToImage(result.data));
                    frm.FormClosed += (scs, sce) =>
                    {
                        LoadAdminData(sysLogChannel);
                    };
                    frm.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Notice("二维码生成失败:" + result.msg);
                }
            }
            else
            {
                MessageBoxEx.Notice("二维码服务调用失败:" + resultOrgan.Item2);
            }
        }

        /// <summary>
        /// 解绑管理员
        /// </summary>
        private void btnAdmin2Unbind_Click(object sender, EventArgs e)
        {
            // After confirmation, only a transport success with code "0000" reloads the admin
            // panel. Every other outcome shows the server message, which may be empty.
            var sysLogChannel = (SysLogChannel)lblValCustBr.Tag;
            if (sysLogChannel == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            if (MessageBoxEx.Show("是否解绑") == DialogResult.OK)
            {
                var result = HttpHelper.PostHttp<KmmResult<string>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/manage/UnBingingManageInfo", new { custId = sysLogChannel.custId });
                if (result.Item1)
                {
                    if (result.Item2?.code == "0000")
                    {
                        LoadAdminData(sysLogChannel);
                        return;
                    }
                }
                MessageBoxEx.Notice("解绑失败" + result?.Item2?.msg);
            }
        }

        /// <summary>
        /// 管理员密码查看切换
        /// </summary>
        private void picAdmin3ShowPwd_Click(object sender, EventArgs e)
        {
            // The Tag flips between hidden and shown; the shown text is the password LoadAdminData
            // kept in lblValAdmin3Pwd.Tag.
            if ((bool)this.picAdmin3ShowPwd.Tag)
            {
                this.picAdmin3ShowPwd.Tag = false;
                this.lblValAdmin3Pwd.Text = "******";
                this.picAdmin3ShowPwd.Image = global::Selrolio.Middleware.Properties.Resources.btnpwdhide;
            }
            else
            {
                this.picAdmin3ShowPwd.Tag = true;
                this.lblValAdmin3Pwd.Text = (string)(this.lblValAdmin3Pwd.Tag);
                this.picAdmin3ShowPwd.Image = global::Selrolio.Middleware.Properties.Resources.btnpwdshow;
            }
        }


        /// <summary>
        /// 解绑管理员
        /// </summary>
        private void btnAdmin3Unbind_Click(object sender, EventArgs e)
        {
            // Same flow as the other unbind, but against the account endpoint used for
            // panelAdmin3.
            var sysLogChannel = (SysLogChannel)lblValCustBr.Tag;
            if (sysLogChannel == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            if (MessageBoxEx.Show("是否解绑") == DialogResult.OK)
            {
                var result = HttpHelper.PostHttp<KmmResult<string>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/manage/UnBingingManageInfo1", new { custId = sysLogChannel.custId });
                if (result.Item1)
                {
                    if (result.Item2?.code == "0000")
                    {
                        LoadAdminData(sysLogChannel);
                        return;
                    }
                }
                MessageBoxEx.Notice("解绑失败" + result?.Item2?.msg);
            }
        }

        /// <summary>
        /// 核心企业授权
        /// </summary>
        private void LoadOrganData(SysLogChannel sysLogChannel)
        {
            //查询接口
            var resultOrgan = HttpHelper.PostHttp<KmmResult<CustInfo>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/ClientSync/GetCustOrganGrant", new { custId = sysLogChannel.custId });
            // On success, OrganStatus 1 shows the grant as authorized in green and the button
            // offers to revoke it. Any other status shows it as unauthorized and the button offers
            // to grant. lblNoAuth.Tag (1 or 0) and lblValOrgan.Tag (the dealer number) record the
            // state that btnBingAuth_Click reads.
            if (resultOrgan.Item1)
            {
                if (resultOrgan.Item2?.code == "0000")
                {
                    if (resultOrgan.Item2?.data != null)
                    {
                        var custInfo = resultOrgan.Item2?.data;
                        if (custInfo.OrganNo == "00" || string.IsNullOrWhiteSpace(custInfo.OrganNo))
                        {
                            this.btnBingAuth.Text = "绑定授权";
                        }
                        else
                        {
                            this.btnBingAuth.Text = "授权";
                        }
                        if (custInfo.OrganStatus == 1)
                        {
                            this.lblNoAuth.Text = "已授权";
                            this.lblNoAuth.ForeColor = System.Drawing.Color.Green;
                            this.lblNoAuth.Tag = 1;
                            this.lblValOrgan.Text = "[" + custInfo.OrganNo + "]" + custInfo.OrganName;
                            this.lblValOrgan.Tag = custInfo.OrganNo;
                            this.btnBingAuth.Text = "解除授权";
                        }
                        else
                        {
                            this.lblNoAuth.Text = "未授权";
                            this.lblNoAuth.ForeColor = System.Drawing.Color.Red;
                            this.lblNoAuth.Tag = 0;
                            this.lblValOrgan.Text = "[" + custInfo.OrganNo + "]" + custInfo.OrganName;
                            this.lblValOrgan.Tag = custInfo.OrganNo;
                            this.btnBingAuth.Text = "授权";
                        }
                        return;
                    }
                }
            }
            // Reached on a transport failure, a non-"0000" code or empty data. The panel is reset
            // to the unbound state before the notice.
            this.lblNoAuth.Text = "未授权";
            this.lblNoAuth.ForeColor = System.Drawing.Color.Red;
            this.lblNoAuth.Tag = 0;
            this.lblValOrgan.Text = "";
            this.lblValOrgan.Tag = null;
            this.btnBingAuth.Text = "绑定授权";
            MessageBoxEx.Notice("获取商户信息失败!");
        }

        /// <summary>
        /// The action depends on the state LoadOrganData left in the Tags. With no dealer number,
        /// the bind form opens. A bound and authorized dealer is revoked after confirmation. A
        /// bound but unauthorized dealer is authorized with status 1.
        /// </summary>
        private void btnBingAuth_Click(object sender, EventArgs e)
        {
            var sysLogChannel = (SysLogChannel)lblValCustBr.Tag;
            if (sysLogChannel == null)
            {
                MessageBoxEx.Show(this, "当前没有选中一个配置");
                return;
            }
            var organNo = this.lblValOrgan.Tag?.ToString();
            // A dealer number of "00" means no dealer is bound.
            if (string.IsNullOrWhiteSpace(organNo) || organNo == "00")
            {
                var frm = new BindOrganForm(sysLogChannel);
                frm.ConfirmCallBack += () =>
                {
                    // Queues the refresh on the UI thread instead of running it inside the
                    // callback.
                    BeginInvoke(new Action(SetSelectCustFrame));
                };
                frm.ShowDialog();
            }
            else
            {
                // The Tag holds a boxed 1 or 0. Convert.ToInt32 turns a null Tag into 0, which
                // takes the authorize path.
                if (Convert.ToInt32(lblNoAuth.Tag) == 1)
                {
                    if (MessageBoxEx.Show("是否解绑") == DialogResult.OK)
                    {
                        // The response is not inspected. The panel is reloaded so it shows
                        // whatever state the server now reports.
                        var resultStatus = HttpHelper.PostHttp(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/ClientSync/DeleteCustOrganGrant", JsonHelper.ToJsonStr(new { custId = sysLogChannel.custId, organNo = organNo }));
                        SetSelectCustFrame();
                    }
                }
                else
                {
                    var para = new { custId = sysLogChannel.custId, organNo = organNo, organName = "", organStatus = 1 };
                    var resultStatus = HttpHelper.PostHttp<KmmResult<bool>>(sysLogChannel, AppConfigHelper._baseUrl + "/api/base/ClientSync/UpdateCustOrganStatus", para);
                    if (resultStatus.Item1)
                    {
                        // Authorization counts as done only when the code is "0000" and data is
                        // true. Any other outcome falls through to the failure notice.
                        if (resultStatus.Item2?.code == "0000" && resultStatus.Item2.data)
                        {
                            SetSelectCustFrame();
                            return;
                        }
                    }
                    MessageBoxEx.Notice("授权经销商失败：" + resultStatus.Item2?.msg);
                }
            }
        }
    }
}
