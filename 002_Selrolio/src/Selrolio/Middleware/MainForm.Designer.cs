using Selrolio.Middleware.UI.Controls.TreeViewEx;
namespace Selrolio.Middleware
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.NIoc = new System.Windows.Forms.NotifyIcon(this.components);
            this.CMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tmsExit = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsSystem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiUpgradeSet = new System.Windows.Forms.ToolStripMenuItem();
            this.SetProxy_tsm = new System.Windows.Forms.ToolStripMenuItem();
            this.JobStatus_tsm = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panelUp = new System.Windows.Forms.Panel();
            this.tabContent = new System.Windows.Forms.TabControl();
            this.tabPCusts = new System.Windows.Forms.TabPage();
            this.splitCCust = new Selrolio.Middleware.UI.Controls.SplitContainerEx.SplitContainerEx();
            this.treeCusts = new Selrolio.Middleware.UI.Controls.TreeViewEx.TreeViewEx();
            this.lblNoSelectCust = new System.Windows.Forms.Label();
            this.panelSelectCust = new System.Windows.Forms.Panel();
            this.panelAdmin1 = new System.Windows.Forms.Panel();
            this.picQR = new System.Windows.Forms.PictureBox();
            this.btnAdminQrCreate = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.lblAdminTip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelAdmin3 = new System.Windows.Forms.Panel();
            this.btnAdmin3Unbind = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.picAdmin3ShowPwd = new System.Windows.Forms.PictureBox();
            this.lblValAdmin3Pwd = new System.Windows.Forms.Label();
            this.lblKeyAdmin3Pwd = new System.Windows.Forms.Label();
            this.lblValAdmin3Account = new System.Windows.Forms.Label();
            this.lblKeyAdmin3Account = new System.Windows.Forms.Label();
            this.panelAdmin2 = new System.Windows.Forms.Panel();
            this.btnAdmin2Unbind = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.lblValAdmin2NickName = new System.Windows.Forms.Label();
            this.lblKeyAdmin2NickName = new System.Windows.Forms.Label();
            this.lblValAdmin2Mobile = new System.Windows.Forms.Label();
            this.lblKeyAdmin2Mobile = new System.Windows.Forms.Label();
            this.panelCustTitle = new System.Windows.Forms.FlowLayoutPanel();
            this.lblKeyCustBr = new System.Windows.Forms.Label();
            this.lblValCustBr = new System.Windows.Forms.Label();
            this.btnQueryCustBr = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.lblSplitLine = new System.Windows.Forms.Label();
            this.lblline3 = new System.Windows.Forms.Label();
            this.btnBingAuth = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.lblValOrgan = new System.Windows.Forms.Label();
            this.lblKeyOrgan = new System.Windows.Forms.Label();
            this.lblNoAuth = new System.Windows.Forms.Label();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblline1 = new System.Windows.Forms.Label();
            this.panelCustMonitor = new System.Windows.Forms.Panel();
            this.picBoxWCFMonitorBoss2 = new System.Windows.Forms.PictureBox();
            this.picBoxWCFMonitorBoss1 = new System.Windows.Forms.PictureBox();
            this.picBoxWCFMonitorDwt2 = new System.Windows.Forms.PictureBox();
            this.picBoxWCFMonitorDwt1 = new System.Windows.Forms.PictureBox();
            this.picBoxWCFMonitor = new System.Windows.Forms.PictureBox();
            this.lblWCFMonitor = new System.Windows.Forms.Label();
            this.picBoxDBMonitor = new System.Windows.Forms.PictureBox();
            this.lblDBMonitor = new System.Windows.Forms.Label();
            this.tabPService = new System.Windows.Forms.TabPage();
            this.serviceSetForm1 = new Selrolio.Middleware.UI.ServiceSetForm();
            this.panelDown = new System.Windows.Forms.Panel();
            this.lblValMpUrl = new System.Windows.Forms.LinkLabel();
            this.lblKeyMpUrl = new System.Windows.Forms.Label();
            this.picBoxInternetMonitor = new System.Windows.Forms.PictureBox();
            this.lblInternetMonitor = new System.Windows.Forms.Label();
            this.CMS.SuspendLayout();
            this.cmsSystem.SuspendLayout();
            this.panelUp.SuspendLayout();
            this.tabContent.SuspendLayout();
            this.tabPCusts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCCust)).BeginInit();
            this.splitCCust.Panel1.SuspendLayout();
            this.splitCCust.Panel2.SuspendLayout();
            this.splitCCust.SuspendLayout();
            this.panelSelectCust.SuspendLayout();
            this.panelAdmin1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelAdmin3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdmin3ShowPwd)).BeginInit();
            this.panelAdmin2.SuspendLayout();
            this.panelCustTitle.SuspendLayout();
            this.panelCustMonitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorBoss2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorBoss1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorDwt2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorDwt1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDBMonitor)).BeginInit();
            this.tabPService.SuspendLayout();
            this.panelDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInternetMonitor)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(159, 375);
            this.panel2.TabIndex = 0;
            // 
            // NIoc
            // 
            this.NIoc.ContextMenuStrip = this.CMS;
            this.NIoc.Icon = global::Selrolio.Middleware.Properties.Resources.YsMid;
            this.NIoc.Text = "星河-通讯助手";
            this.NIoc.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NIoc_MouseDoubleClick);
            // 
            // CMS
            // 
            this.CMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpen,
            this.tmsExit});
            this.CMS.Name = "CMS";
            this.CMS.Size = new System.Drawing.Size(101, 48);
            // 
            // tsmOpen
            // 
            this.tsmOpen.Name = "tsmOpen";
            this.tsmOpen.Size = new System.Drawing.Size(100, 22);
            this.tsmOpen.Text = "打开";
            this.tsmOpen.Click += new System.EventHandler(this.tsmOpen_Click);
            // 
            // tmsExit
            // 
            this.tmsExit.Name = "tmsExit";
            this.tmsExit.Size = new System.Drawing.Size(100, 22);
            this.tmsExit.Text = "退出";
            this.tmsExit.Click += new System.EventHandler(this.tmsExit_Click);
            // 
            // cmsSystem
            // 
            this.cmsSystem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUpgradeSet,
            this.SetProxy_tsm,
            this.JobStatus_tsm,
            this.tsmiSearch,
            this.tsmiAbout});
            this.cmsSystem.Name = "cmsSystem";
            this.cmsSystem.Size = new System.Drawing.Size(149, 114);
            // 
            // tsmiUpgradeSet
            // 
            this.tsmiUpgradeSet.Name = "tsmiUpgradeSet";
            this.tsmiUpgradeSet.Size = new System.Drawing.Size(148, 22);
            this.tsmiUpgradeSet.Text = "升级设置";
            this.tsmiUpgradeSet.Click += new System.EventHandler(this.tsmiUpgradeSet_Click);
            // 
            // SetProxy_tsm
            // 
            this.SetProxy_tsm.Name = "SetProxy_tsm";
            this.SetProxy_tsm.Size = new System.Drawing.Size(148, 22);
            this.SetProxy_tsm.Text = "上传日志";
            this.SetProxy_tsm.Click += new System.EventHandler(this.LogUpload_tsm_Click);
            // 
            // JobStatus_tsm
            // 
            this.JobStatus_tsm.Name = "JobStatus_tsm";
            this.JobStatus_tsm.Size = new System.Drawing.Size(148, 22);
            this.JobStatus_tsm.Text = "作业运行状态";
            this.JobStatus_tsm.Click += new System.EventHandler(this.JobStatus_tsm_Click);
            // 
            // tsmiSearch
            // 
            this.tsmiSearch.Name = "tsmiSearch";
            this.tsmiSearch.Size = new System.Drawing.Size(148, 22);
            this.tsmiSearch.Text = "搜索ctrl+f";
            this.tsmiSearch.Click += new System.EventHandler(this.tsmiSearchClick);
            // 
            // tsmiAbout
            // 
            this.tsmiAbout.Name = "tsmiAbout";
            this.tsmiAbout.Size = new System.Drawing.Size(148, 22);
            this.tsmiAbout.Text = "关于";
            this.tsmiAbout.Click += new System.EventHandler(this.tsmiAbout_Click);
            // 
            // panelUp
            // 
            this.panelUp.Controls.Add(this.tabContent);
            this.panelUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUp.Location = new System.Drawing.Point(1, 42);
            this.panelUp.Name = "panelUp";
            this.panelUp.Size = new System.Drawing.Size(916, 530);
            this.panelUp.TabIndex = 2;
            // 
            // tabContent
            // 
            this.tabContent.Controls.Add(this.tabPCusts);
            this.tabContent.Controls.Add(this.tabPService);
            this.tabContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContent.ItemSize = new System.Drawing.Size(120, 26);
            this.tabContent.Location = new System.Drawing.Point(0, 0);
            this.tabContent.Name = "tabContent";
            this.tabContent.SelectedIndex = 0;
            this.tabContent.Size = new System.Drawing.Size(916, 530);
            this.tabContent.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabContent.TabIndex = 0;
            // 
            // tabPCusts
            // 
            this.tabPCusts.BackColor = System.Drawing.Color.White;
            this.tabPCusts.Controls.Add(this.splitCCust);
            this.tabPCusts.Location = new System.Drawing.Point(4, 30);
            this.tabPCusts.Name = "tabPCusts";
            this.tabPCusts.Padding = new System.Windows.Forms.Padding(3);
            this.tabPCusts.Size = new System.Drawing.Size(908, 496);
            this.tabPCusts.TabIndex = 0;
            this.tabPCusts.Text = "配置管理";
            // 
            // splitCCust
            // 
            this.splitCCust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCCust.Location = new System.Drawing.Point(3, 3);
            this.splitCCust.Name = "splitCCust";
            // 
            // splitCCust.Panel1
            // 
            this.splitCCust.Panel1.Controls.Add(this.treeCusts);
            // 
            // splitCCust.Panel2
            // 
            this.splitCCust.Panel2.BackColor = System.Drawing.Color.White;
            this.splitCCust.Panel2.Controls.Add(this.lblNoSelectCust);
            this.splitCCust.Panel2.Controls.Add(this.panelSelectCust);
            this.splitCCust.Size = new System.Drawing.Size(902, 490);
            this.splitCCust.SplitEndColor = System.Drawing.Color.Gainsboro;
            this.splitCCust.SplitStartColor = System.Drawing.Color.White;
            this.splitCCust.SplitterDistance = 136;
            this.splitCCust.SplitterWidth = 1;
            this.splitCCust.TabIndex = 0;
            // 
            // treeCusts
            // 
            this.treeCusts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeCusts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCusts.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeCusts.FullRowSelect = true;
            this.treeCusts.ItemHeight = 25;
            this.treeCusts.Location = new System.Drawing.Point(0, 0);
            this.treeCusts.Name = "treeCusts";
            this.treeCusts.Size = new System.Drawing.Size(136, 490);
            this.treeCusts.TabIndex = 0;
            // 
            // lblNoSelectCust
            // 
            this.lblNoSelectCust.AutoSize = true;
            this.lblNoSelectCust.Location = new System.Drawing.Point(129, 111);
            this.lblNoSelectCust.Name = "lblNoSelectCust";
            this.lblNoSelectCust.Size = new System.Drawing.Size(221, 12);
            this.lblNoSelectCust.TabIndex = 0;
            this.lblNoSelectCust.Text = "请先选中左侧一个门店，或添加一个门店";
            this.lblNoSelectCust.Visible = false;
            // 
            // panelSelectCust
            // 
            this.panelSelectCust.BackColor = System.Drawing.Color.White;
            this.panelSelectCust.Controls.Add(this.panelAdmin1);
            this.panelSelectCust.Controls.Add(this.panel1);
            this.panelSelectCust.Controls.Add(this.panelAdmin2);
            this.panelSelectCust.Controls.Add(this.panelCustTitle);
            this.panelSelectCust.Controls.Add(this.lblSplitLine);
            this.panelSelectCust.Controls.Add(this.lblline3);
            this.panelSelectCust.Controls.Add(this.btnBingAuth);
            this.panelSelectCust.Controls.Add(this.lblValOrgan);
            this.panelSelectCust.Controls.Add(this.lblKeyOrgan);
            this.panelSelectCust.Controls.Add(this.lblNoAuth);
            this.panelSelectCust.Controls.Add(this.lblLine2);
            this.panelSelectCust.Controls.Add(this.lblline1);
            this.panelSelectCust.Controls.Add(this.panelCustMonitor);
            this.panelSelectCust.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelectCust.Location = new System.Drawing.Point(0, 0);
            this.panelSelectCust.Name = "panelSelectCust";
            this.panelSelectCust.Size = new System.Drawing.Size(765, 490);
            this.panelSelectCust.TabIndex = 0;
            // 
            // panelAdmin1
            // 
            this.panelAdmin1.Controls.Add(this.picQR);
            this.panelAdmin1.Controls.Add(this.btnAdminQrCreate);
            this.panelAdmin1.Controls.Add(this.lblAdminTip);
            this.panelAdmin1.Location = new System.Drawing.Point(239, 61);
            this.panelAdmin1.Name = "panelAdmin1";
            this.panelAdmin1.Size = new System.Drawing.Size(189, 201);
            this.panelAdmin1.TabIndex = 25;
            // 
            // picQR
            // 
            this.picQR.Image = global::Selrolio.Middleware.Properties.Resources.ScanCode;
            this.picQR.Location = new System.Drawing.Point(18, 2);
            this.picQR.Name = "picQR";
            this.picQR.Size = new System.Drawing.Size(152, 146);
            this.picQR.TabIndex = 22;
            this.picQR.TabStop = false;
            // 
            // btnAdminQrCreate
            // 
            this.btnAdminQrCreate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnAdminQrCreate.ForeColor = System.Drawing.Color.White;
            this.btnAdminQrCreate.Location = new System.Drawing.Point(57, 171);
            this.btnAdminQrCreate.Name = "btnAdminQrCreate";
            this.btnAdminQrCreate.Radius = 1;
            this.btnAdminQrCreate.Size = new System.Drawing.Size(75, 23);
            this.btnAdminQrCreate.TabIndex = 24;
            this.btnAdminQrCreate.Text = "生成二维码";
            this.btnAdminQrCreate.UseVisualStyleBackColor = true;
            this.btnAdminQrCreate.Click += new System.EventHandler(this.btnAdminQrCreate_Click);
            // 
            // lblAdminTip
            // 
            this.lblAdminTip.AutoSize = true;
            this.lblAdminTip.Location = new System.Drawing.Point(33, 152);
            this.lblAdminTip.Name = "lblAdminTip";
            this.lblAdminTip.Size = new System.Drawing.Size(137, 12);
            this.lblAdminTip.TabIndex = 23;
            this.lblAdminTip.Text = "扫码获取管理员登入信息";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelAdmin3);
            this.panel1.Location = new System.Drawing.Point(222, 62);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(233, 201);
            this.panel1.TabIndex = 27;
            // 
            // panelAdmin3
            // 
            this.panelAdmin3.Controls.Add(this.btnAdmin3Unbind);
            this.panelAdmin3.Controls.Add(this.picAdmin3ShowPwd);
            this.panelAdmin3.Controls.Add(this.lblValAdmin3Pwd);
            this.panelAdmin3.Controls.Add(this.lblKeyAdmin3Pwd);
            this.panelAdmin3.Controls.Add(this.lblValAdmin3Account);
            this.panelAdmin3.Controls.Add(this.lblKeyAdmin3Account);
            this.panelAdmin3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAdmin3.Location = new System.Drawing.Point(0, 0);
            this.panelAdmin3.Name = "panelAdmin3";
            this.panelAdmin3.Size = new System.Drawing.Size(233, 201);
            this.panelAdmin3.TabIndex = 18;
            // 
            // btnAdmin3Unbind
            // 
            this.btnAdmin3Unbind.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnAdmin3Unbind.ForeColor = System.Drawing.Color.White;
            this.btnAdmin3Unbind.Location = new System.Drawing.Point(66, 133);
            this.btnAdmin3Unbind.Name = "btnAdmin3Unbind";
            this.btnAdmin3Unbind.Radius = 1;
            this.btnAdmin3Unbind.Size = new System.Drawing.Size(75, 23);
            this.btnAdmin3Unbind.TabIndex = 25;
            this.btnAdmin3Unbind.Text = "解绑";
            this.btnAdmin3Unbind.UseVisualStyleBackColor = true;
            this.btnAdmin3Unbind.Click += new System.EventHandler(this.btnAdmin3Unbind_Click);
            // 
            // picAdmin3ShowPwd
            // 
            this.picAdmin3ShowPwd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picAdmin3ShowPwd.Image = global::Selrolio.Middleware.Properties.Resources.btnpwdhide;
            this.picAdmin3ShowPwd.Location = new System.Drawing.Point(161, 80);
            this.picAdmin3ShowPwd.Name = "picAdmin3ShowPwd";
            this.picAdmin3ShowPwd.Size = new System.Drawing.Size(21, 23);
            this.picAdmin3ShowPwd.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAdmin3ShowPwd.TabIndex = 4;
            this.picAdmin3ShowPwd.TabStop = false;
            this.picAdmin3ShowPwd.Click += new System.EventHandler(this.picAdmin3ShowPwd_Click);
            // 
            // lblValAdmin3Pwd
            // 
            this.lblValAdmin3Pwd.AutoSize = true;
            this.lblValAdmin3Pwd.Location = new System.Drawing.Point(91, 87);
            this.lblValAdmin3Pwd.Name = "lblValAdmin3Pwd";
            this.lblValAdmin3Pwd.Size = new System.Drawing.Size(23, 12);
            this.lblValAdmin3Pwd.TabIndex = 3;
            this.lblValAdmin3Pwd.Text = "...";
            // 
            // lblKeyAdmin3Pwd
            // 
            this.lblKeyAdmin3Pwd.AutoSize = true;
            this.lblKeyAdmin3Pwd.Location = new System.Drawing.Point(38, 87);
            this.lblKeyAdmin3Pwd.Name = "lblKeyAdmin3Pwd";
            this.lblKeyAdmin3Pwd.Size = new System.Drawing.Size(29, 12);
            this.lblKeyAdmin3Pwd.TabIndex = 2;
            this.lblKeyAdmin3Pwd.Text = "密码";
            // 
            // lblValAdmin3Account
            // 
            this.lblValAdmin3Account.AutoSize = true;
            this.lblValAdmin3Account.Location = new System.Drawing.Point(93, 39);
            this.lblValAdmin3Account.Name = "lblValAdmin3Account";
            this.lblValAdmin3Account.Size = new System.Drawing.Size(23, 12);
            this.lblValAdmin3Account.TabIndex = 1;
            this.lblValAdmin3Account.Text = "...";
            // 
            // lblKeyAdmin3Account
            // 
            this.lblKeyAdmin3Account.AutoSize = true;
            this.lblKeyAdmin3Account.Location = new System.Drawing.Point(22, 39);
            this.lblKeyAdmin3Account.Name = "lblKeyAdmin3Account";
            this.lblKeyAdmin3Account.Size = new System.Drawing.Size(65, 12);
            this.lblKeyAdmin3Account.TabIndex = 0;
            this.lblKeyAdmin3Account.Text = "管理员账号";
            // 
            // panelAdmin2
            // 
            this.panelAdmin2.Controls.Add(this.btnAdmin2Unbind);
            this.panelAdmin2.Controls.Add(this.lblValAdmin2NickName);
            this.panelAdmin2.Controls.Add(this.lblKeyAdmin2NickName);
            this.panelAdmin2.Controls.Add(this.lblValAdmin2Mobile);
            this.panelAdmin2.Controls.Add(this.lblKeyAdmin2Mobile);
            this.panelAdmin2.Location = new System.Drawing.Point(232, 58);
            this.panelAdmin2.Name = "panelAdmin2";
            this.panelAdmin2.Size = new System.Drawing.Size(232, 201);
            this.panelAdmin2.TabIndex = 26;
            // 
            // btnAdmin2Unbind
            // 
            this.btnAdmin2Unbind.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnAdmin2Unbind.ForeColor = System.Drawing.Color.White;
            this.btnAdmin2Unbind.Location = new System.Drawing.Point(94, 134);
            this.btnAdmin2Unbind.Name = "btnAdmin2Unbind";
            this.btnAdmin2Unbind.Radius = 1;
            this.btnAdmin2Unbind.Size = new System.Drawing.Size(75, 23);
            this.btnAdmin2Unbind.TabIndex = 24;
            this.btnAdmin2Unbind.Text = "解绑";
            this.btnAdmin2Unbind.UseVisualStyleBackColor = true;
            this.btnAdmin2Unbind.Click += new System.EventHandler(this.btnAdmin2Unbind_Click);
            // 
            // lblValAdmin2NickName
            // 
            this.lblValAdmin2NickName.AutoSize = true;
            this.lblValAdmin2NickName.Location = new System.Drawing.Point(114, 85);
            this.lblValAdmin2NickName.Name = "lblValAdmin2NickName";
            this.lblValAdmin2NickName.Size = new System.Drawing.Size(23, 12);
            this.lblValAdmin2NickName.TabIndex = 23;
            this.lblValAdmin2NickName.Text = "...";
            // 
            // lblKeyAdmin2NickName
            // 
            this.lblKeyAdmin2NickName.AutoSize = true;
            this.lblKeyAdmin2NickName.Location = new System.Drawing.Point(29, 85);
            this.lblKeyAdmin2NickName.Name = "lblKeyAdmin2NickName";
            this.lblKeyAdmin2NickName.Size = new System.Drawing.Size(65, 12);
            this.lblKeyAdmin2NickName.TabIndex = 22;
            this.lblKeyAdmin2NickName.Text = "管理员昵称";
            // 
            // lblValAdmin2Mobile
            // 
            this.lblValAdmin2Mobile.AutoSize = true;
            this.lblValAdmin2Mobile.Location = new System.Drawing.Point(116, 41);
            this.lblValAdmin2Mobile.Name = "lblValAdmin2Mobile";
            this.lblValAdmin2Mobile.Size = new System.Drawing.Size(23, 12);
            this.lblValAdmin2Mobile.TabIndex = 21;
            this.lblValAdmin2Mobile.Text = "...";
            // 
            // lblKeyAdmin2Mobile
            // 
            this.lblKeyAdmin2Mobile.AutoSize = true;
            this.lblKeyAdmin2Mobile.Location = new System.Drawing.Point(17, 41);
            this.lblKeyAdmin2Mobile.Name = "lblKeyAdmin2Mobile";
            this.lblKeyAdmin2Mobile.Size = new System.Drawing.Size(77, 12);
            this.lblKeyAdmin2Mobile.TabIndex = 20;
            this.lblKeyAdmin2Mobile.Text = "管理员手机号";
            // 
            // panelCustTitle
            // 
            this.panelCustTitle.Controls.Add(this.lblKeyCustBr);
            this.panelCustTitle.Controls.Add(this.lblValCustBr);
            this.panelCustTitle.Controls.Add(this.btnQueryCustBr);
            this.panelCustTitle.Location = new System.Drawing.Point(133, 21);
            this.panelCustTitle.Name = "panelCustTitle";
            this.panelCustTitle.Size = new System.Drawing.Size(510, 31);
            this.panelCustTitle.TabIndex = 21;
            // 
            // lblKeyCustBr
            // 
            this.lblKeyCustBr.AutoSize = true;
            this.lblKeyCustBr.Location = new System.Drawing.Point(3, 8);
            this.lblKeyCustBr.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblKeyCustBr.Name = "lblKeyCustBr";
            this.lblKeyCustBr.Size = new System.Drawing.Size(59, 12);
            this.lblKeyCustBr.TabIndex = 1;
            this.lblKeyCustBr.Text = "配置信息:";
            // 
            // lblValCustBr
            // 
            this.lblValCustBr.AutoSize = true;
            this.lblValCustBr.Location = new System.Drawing.Point(68, 8);
            this.lblValCustBr.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.lblValCustBr.MaximumSize = new System.Drawing.Size(350, 0);
            this.lblValCustBr.MinimumSize = new System.Drawing.Size(200, 0);
            this.lblValCustBr.Name = "lblValCustBr";
            this.lblValCustBr.Size = new System.Drawing.Size(200, 12);
            this.lblValCustBr.TabIndex = 2;
            this.lblValCustBr.Text = "...";
            // 
            // btnQueryCustBr
            // 
            this.btnQueryCustBr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnQueryCustBr.ForeColor = System.Drawing.Color.White;
            this.btnQueryCustBr.Location = new System.Drawing.Point(274, 3);
            this.btnQueryCustBr.Name = "btnQueryCustBr";
            this.btnQueryCustBr.Radius = 1;
            this.btnQueryCustBr.Size = new System.Drawing.Size(75, 23);
            this.btnQueryCustBr.TabIndex = 3;
            this.btnQueryCustBr.Text = "查看配置";
            this.btnQueryCustBr.UseVisualStyleBackColor = true;
            this.btnQueryCustBr.Click += new System.EventHandler(this.btnQueryCustBr_Click);
            // 
            // lblSplitLine
            // 
            this.lblSplitLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSplitLine.Location = new System.Drawing.Point(93, 274);
            this.lblSplitLine.Name = "lblSplitLine";
            this.lblSplitLine.Size = new System.Drawing.Size(550, 2);
            this.lblSplitLine.TabIndex = 17;
            // 
            // lblline3
            // 
            this.lblline3.AutoSize = true;
            this.lblline3.Location = new System.Drawing.Point(190, 404);
            this.lblline3.Name = "lblline3";
            this.lblline3.Size = new System.Drawing.Size(293, 12);
            this.lblline3.TabIndex = 13;
            this.lblline3.Text = "绑定授权后经销商可以在云商后台修改当前客户的资料";
            // 
            // btnBingAuth
            // 
            this.btnBingAuth.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnBingAuth.ForeColor = System.Drawing.Color.White;
            this.btnBingAuth.Location = new System.Drawing.Point(293, 361);
            this.btnBingAuth.Name = "btnBingAuth";
            this.btnBingAuth.Radius = 1;
            this.btnBingAuth.Size = new System.Drawing.Size(75, 23);
            this.btnBingAuth.TabIndex = 12;
            this.btnBingAuth.Text = "绑定授权";
            this.btnBingAuth.UseVisualStyleBackColor = true;
            this.btnBingAuth.Click += new System.EventHandler(this.btnBingAuth_Click);
            // 
            // lblValOrgan
            // 
            this.lblValOrgan.AutoSize = true;
            this.lblValOrgan.Location = new System.Drawing.Point(338, 336);
            this.lblValOrgan.Name = "lblValOrgan";
            this.lblValOrgan.Size = new System.Drawing.Size(77, 12);
            this.lblValOrgan.TabIndex = 11;
            this.lblValOrgan.Text = "[00]星河技术";
            // 
            // lblKeyOrgan
            // 
            this.lblKeyOrgan.AutoSize = true;
            this.lblKeyOrgan.Location = new System.Drawing.Point(291, 336);
            this.lblKeyOrgan.Name = "lblKeyOrgan";
            this.lblKeyOrgan.Size = new System.Drawing.Size(53, 12);
            this.lblKeyOrgan.TabIndex = 10;
            this.lblKeyOrgan.Text = "经销商：";
            // 
            // lblNoAuth
            // 
            this.lblNoAuth.AutoSize = true;
            this.lblNoAuth.ForeColor = System.Drawing.Color.Red;
            this.lblNoAuth.Location = new System.Drawing.Point(237, 336);
            this.lblNoAuth.Name = "lblNoAuth";
            this.lblNoAuth.Size = new System.Drawing.Size(41, 12);
            this.lblNoAuth.TabIndex = 9;
            this.lblNoAuth.Text = "未授权";
            // 
            // lblLine2
            // 
            this.lblLine2.AutoSize = true;
            this.lblLine2.Location = new System.Drawing.Point(131, 307);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(209, 12);
            this.lblLine2.TabIndex = 8;
            this.lblLine2.Text = "授权给我的服务商（经销商）全权处理";
            // 
            // lblline1
            // 
            this.lblline1.AutoSize = true;
            this.lblline1.Location = new System.Drawing.Point(131, 283);
            this.lblline1.Name = "lblline1";
            this.lblline1.Size = new System.Drawing.Size(161, 12);
            this.lblline1.TabIndex = 7;
            this.lblline1.Text = "我要简单，我不要当管理员~~";
            // 
            // panelCustMonitor
            // 
            this.panelCustMonitor.Controls.Add(this.picBoxWCFMonitorBoss2);
            this.panelCustMonitor.Controls.Add(this.picBoxWCFMonitorBoss1);
            this.panelCustMonitor.Controls.Add(this.picBoxWCFMonitorDwt2);
            this.panelCustMonitor.Controls.Add(this.picBoxWCFMonitorDwt1);
            this.panelCustMonitor.Controls.Add(this.picBoxWCFMonitor);
            this.panelCustMonitor.Controls.Add(this.lblWCFMonitor);
            this.panelCustMonitor.Controls.Add(this.picBoxDBMonitor);
            this.panelCustMonitor.Controls.Add(this.lblDBMonitor);
            this.panelCustMonitor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCustMonitor.Location = new System.Drawing.Point(0, 433);
            this.panelCustMonitor.Name = "panelCustMonitor";
            this.panelCustMonitor.Size = new System.Drawing.Size(765, 57);
            this.panelCustMonitor.TabIndex = 0;
            // 
            // picBoxWCFMonitorBoss2
            // 
            this.picBoxWCFMonitorBoss2.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxWCFMonitorBoss2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxWCFMonitorBoss2.Location = new System.Drawing.Point(420, 13);
            this.picBoxWCFMonitorBoss2.Name = "picBoxWCFMonitorBoss2";
            this.picBoxWCFMonitorBoss2.Size = new System.Drawing.Size(12, 10);
            this.picBoxWCFMonitorBoss2.TabIndex = 9;
            this.picBoxWCFMonitorBoss2.TabStop = false;
            this.picBoxWCFMonitorBoss2.Visible = false;
            // 
            // picBoxWCFMonitorBoss1
            // 
            this.picBoxWCFMonitorBoss1.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxWCFMonitorBoss1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxWCFMonitorBoss1.Location = new System.Drawing.Point(402, 13);
            this.picBoxWCFMonitorBoss1.Name = "picBoxWCFMonitorBoss1";
            this.picBoxWCFMonitorBoss1.Size = new System.Drawing.Size(12, 10);
            this.picBoxWCFMonitorBoss1.TabIndex = 9;
            this.picBoxWCFMonitorBoss1.TabStop = false;
            this.picBoxWCFMonitorBoss1.Visible = false;
            // 
            // picBoxWCFMonitorDwt2
            // 
            this.picBoxWCFMonitorDwt2.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxWCFMonitorDwt2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxWCFMonitorDwt2.Location = new System.Drawing.Point(384, 13);
            this.picBoxWCFMonitorDwt2.Name = "picBoxWCFMonitorDwt2";
            this.picBoxWCFMonitorDwt2.Size = new System.Drawing.Size(12, 10);
            this.picBoxWCFMonitorDwt2.TabIndex = 8;
            this.picBoxWCFMonitorDwt2.TabStop = false;
            this.picBoxWCFMonitorDwt2.Visible = false;
            // 
            // picBoxWCFMonitorDwt1
            // 
            this.picBoxWCFMonitorDwt1.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxWCFMonitorDwt1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picBoxWCFMonitorDwt1.Location = new System.Drawing.Point(366, 13);
            this.picBoxWCFMonitorDwt1.Name = "picBoxWCFMonitorDwt1";
            this.picBoxWCFMonitorDwt1.Size = new System.Drawing.Size(12, 10);
            this.picBoxWCFMonitorDwt1.TabIndex = 7;
            this.picBoxWCFMonitorDwt1.TabStop = false;
            this.picBoxWCFMonitorDwt1.Visible = false;
            // 
            // picBoxWCFMonitor
            // 
            this.picBoxWCFMonitor.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxWCFMonitor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxWCFMonitor.Location = new System.Drawing.Point(232, 7);
            this.picBoxWCFMonitor.Name = "picBoxWCFMonitor";
            this.picBoxWCFMonitor.Size = new System.Drawing.Size(22, 19);
            this.picBoxWCFMonitor.TabIndex = 5;
            this.picBoxWCFMonitor.TabStop = false;
            this.picBoxWCFMonitor.Visible = false;
            // 
            // lblWCFMonitor
            // 
            this.lblWCFMonitor.AutoSize = true;
            this.lblWCFMonitor.ForeColor = System.Drawing.Color.Red;
            this.lblWCFMonitor.Location = new System.Drawing.Point(262, 10);
            this.lblWCFMonitor.Name = "lblWCFMonitor";
            this.lblWCFMonitor.Size = new System.Drawing.Size(101, 12);
            this.lblWCFMonitor.TabIndex = 4;
            this.lblWCFMonitor.Text = "双工服务连接失败";
            this.lblWCFMonitor.Visible = false;
            // 
            // picBoxDBMonitor
            // 
            this.picBoxDBMonitor.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxDBMonitor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxDBMonitor.Location = new System.Drawing.Point(27, 7);
            this.picBoxDBMonitor.Name = "picBoxDBMonitor";
            this.picBoxDBMonitor.Size = new System.Drawing.Size(22, 19);
            this.picBoxDBMonitor.TabIndex = 3;
            this.picBoxDBMonitor.TabStop = false;
            // 
            // lblDBMonitor
            // 
            this.lblDBMonitor.AutoSize = true;
            this.lblDBMonitor.ForeColor = System.Drawing.Color.Red;
            this.lblDBMonitor.Location = new System.Drawing.Point(55, 10);
            this.lblDBMonitor.Name = "lblDBMonitor";
            this.lblDBMonitor.Size = new System.Drawing.Size(89, 12);
            this.lblDBMonitor.TabIndex = 2;
            this.lblDBMonitor.Text = "数据库连接失败";
            // 
            // tabPService
            // 
            this.tabPService.BackColor = System.Drawing.Color.White;
            this.tabPService.Controls.Add(this.serviceSetForm1);
            this.tabPService.Location = new System.Drawing.Point(4, 30);
            this.tabPService.Name = "tabPService";
            this.tabPService.Padding = new System.Windows.Forms.Padding(3);
            this.tabPService.Size = new System.Drawing.Size(908, 496);
            this.tabPService.TabIndex = 1;
            this.tabPService.Text = "服务器设置";
            // 
            // serviceSetForm1
            // 
            this.serviceSetForm1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceSetForm1.Location = new System.Drawing.Point(3, 3);
            this.serviceSetForm1.Name = "serviceSetForm1";
            this.serviceSetForm1.Size = new System.Drawing.Size(902, 490);
            this.serviceSetForm1.TabIndex = 0;
            // 
            // panelDown
            // 
            this.panelDown.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDown.Controls.Add(this.lblValMpUrl);
            this.panelDown.Controls.Add(this.lblKeyMpUrl);
            this.panelDown.Controls.Add(this.picBoxInternetMonitor);
            this.panelDown.Controls.Add(this.lblInternetMonitor);
            this.panelDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelDown.Location = new System.Drawing.Point(1, 539);
            this.panelDown.Name = "panelDown";
            this.panelDown.Size = new System.Drawing.Size(916, 33);
            this.panelDown.TabIndex = 3;
            // 
            // lblValMpUrl
            // 
            this.lblValMpUrl.AutoSize = true;
            this.lblValMpUrl.Location = new System.Drawing.Point(704, 8);
            this.lblValMpUrl.Name = "lblValMpUrl";
            this.lblValMpUrl.Size = new System.Drawing.Size(0, 12);
            this.lblValMpUrl.TabIndex = 3;
            this.lblValMpUrl.TabStop = true;
            this.lblValMpUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblValMpUrl_LinkClicked);
            // 
            // lblKeyMpUrl
            // 
            this.lblKeyMpUrl.AutoSize = true;
            this.lblKeyMpUrl.Location = new System.Drawing.Point(646, 8);
            this.lblKeyMpUrl.Name = "lblKeyMpUrl";
            this.lblKeyMpUrl.Size = new System.Drawing.Size(65, 12);
            this.lblKeyMpUrl.TabIndex = 2;
            this.lblKeyMpUrl.Text = "云商后台：";
            // 
            // picBoxInternetMonitor
            // 
            this.picBoxInternetMonitor.BackgroundImage = global::Selrolio.Middleware.Properties.Resources.ico_fail;
            this.picBoxInternetMonitor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxInternetMonitor.Location = new System.Drawing.Point(27, 5);
            this.picBoxInternetMonitor.Name = "picBoxInternetMonitor";
            this.picBoxInternetMonitor.Size = new System.Drawing.Size(22, 19);
            this.picBoxInternetMonitor.TabIndex = 1;
            this.picBoxInternetMonitor.TabStop = false;
            // 
            // lblInternetMonitor
            // 
            this.lblInternetMonitor.AutoSize = true;
            this.lblInternetMonitor.ForeColor = System.Drawing.Color.Red;
            this.lblInternetMonitor.Location = new System.Drawing.Point(57, 8);
            this.lblInternetMonitor.Name = "lblInternetMonitor";
            this.lblInternetMonitor.Size = new System.Drawing.Size(77, 12);
            this.lblInternetMonitor.TabIndex = 0;
            this.lblInternetMonitor.Text = "服务连接失败";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 573);
            this.Controls.Add(this.panelDown);
            this.Controls.Add(this.panelUp);
            this.DropDownBox = true;
            this.DropDownMenuStrip = this.cmsSystem;
            this.Name = "MainForm";
            this.ShowLimitData = false;
            this.Text = "";
            this.CMS.ResumeLayout(false);
            this.cmsSystem.ResumeLayout(false);
            this.panelUp.ResumeLayout(false);
            this.tabContent.ResumeLayout(false);
            this.tabPCusts.ResumeLayout(false);
            this.splitCCust.Panel1.ResumeLayout(false);
            this.splitCCust.Panel2.ResumeLayout(false);
            this.splitCCust.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCCust)).EndInit();
            this.splitCCust.ResumeLayout(false);
            this.panelSelectCust.ResumeLayout(false);
            this.panelSelectCust.PerformLayout();
            this.panelAdmin1.ResumeLayout(false);
            this.panelAdmin1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQR)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelAdmin3.ResumeLayout(false);
            this.panelAdmin3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAdmin3ShowPwd)).EndInit();
            this.panelAdmin2.ResumeLayout(false);
            this.panelAdmin2.PerformLayout();
            this.panelCustTitle.ResumeLayout(false);
            this.panelCustTitle.PerformLayout();
            this.panelCustMonitor.ResumeLayout(false);
            this.panelCustMonitor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorBoss2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorBoss1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorDwt2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitorDwt1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWCFMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxDBMonitor)).EndInit();
            this.tabPService.ResumeLayout(false);
            this.panelDown.ResumeLayout(false);
            this.panelDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxInternetMonitor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        void Selrolio.Middleware.IMainView.Show()
        {
            base.Show();
        }

        void Selrolio.Middleware.IMainView.Show(System.Windows.Forms.IWin32Window owner)
        {
            base.Show(owner);
        }

        System.Windows.Forms.DialogResult Selrolio.Middleware.IMainView.ShowDialog()
        {
            return base.ShowDialog();
        }

        System.Windows.Forms.DialogResult Selrolio.Middleware.IMainView.ShowDialog(System.Windows.Forms.IWin32Window owner)
        {
            return base.ShowDialog(owner);
        }

        void Selrolio.Middleware.IMainView.Hide()
        {
            base.Hide();
        }

        void Selrolio.Middleware.IMainView.Close()
        {
            base.Close();
        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NotifyIcon NIoc;
        private System.Windows.Forms.ContextMenuStrip CMS;
        private System.Windows.Forms.ToolStripMenuItem tsmOpen;
        private System.Windows.Forms.ToolStripMenuItem tmsExit;
        private System.Windows.Forms.ContextMenuStrip cmsSystem;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbout;
        private System.Windows.Forms.ToolStripMenuItem tsmiUpgradeSet;
        private System.Windows.Forms.ToolStripMenuItem JobStatus_tsm;
        private System.Windows.Forms.ToolStripMenuItem SetProxy_tsm;
        private System.Windows.Forms.Panel panelUp;
        private System.Windows.Forms.Panel panelDown;
        private System.Windows.Forms.Label lblInternetMonitor;
        private System.Windows.Forms.PictureBox picBoxInternetMonitor;
        private System.Windows.Forms.TabControl tabContent;
        private System.Windows.Forms.TabPage tabPCusts;
        private System.Windows.Forms.TabPage tabPService;
        private UI.Controls.SplitContainerEx.SplitContainerEx splitCCust;
        private System.Windows.Forms.Panel panelCustMonitor;
        private System.Windows.Forms.PictureBox picBoxWCFMonitor;
        private System.Windows.Forms.Label lblWCFMonitor;
        private System.Windows.Forms.PictureBox picBoxDBMonitor;
        private System.Windows.Forms.Label lblDBMonitor;
        private TreeViewEx treeCusts;
        private System.Windows.Forms.Panel panelSelectCust;
        private System.Windows.Forms.Label lblNoSelectCust;
        private System.Windows.Forms.Label lblline3;
        private UI.Controls.ButtonEx.ButtonEx btnBingAuth;
        private System.Windows.Forms.Label lblValOrgan;
        private System.Windows.Forms.Label lblKeyOrgan;
        private System.Windows.Forms.Label lblNoAuth;
        private System.Windows.Forms.Label lblLine2;
        private System.Windows.Forms.Label lblline1;
        private UI.Controls.ButtonEx.ButtonEx btnQueryCustBr;
        private System.Windows.Forms.Label lblValCustBr;
        private System.Windows.Forms.Label lblKeyCustBr;
        private System.Windows.Forms.Label lblKeyMpUrl;
        private System.Windows.Forms.LinkLabel lblValMpUrl;
        private System.Windows.Forms.Label lblSplitLine;
        private UI.ServiceSetForm serviceSetForm1;
        private System.Windows.Forms.FlowLayoutPanel panelCustTitle;
        private System.Windows.Forms.PictureBox picBoxWCFMonitorBoss2;
        private System.Windows.Forms.PictureBox picBoxWCFMonitorBoss1;
        private System.Windows.Forms.PictureBox picBoxWCFMonitorDwt2;
        private System.Windows.Forms.PictureBox picBoxWCFMonitorDwt1;
        private System.Windows.Forms.PictureBox picQR;
        private System.Windows.Forms.Label lblAdminTip;
        private UI.Controls.ButtonEx.ButtonEx btnAdminQrCreate;
        private System.Windows.Forms.Panel panelAdmin2;
        private System.Windows.Forms.Panel panelAdmin1;
        private UI.Controls.ButtonEx.ButtonEx btnAdmin2Unbind;
        private System.Windows.Forms.Label lblValAdmin2NickName;
        private System.Windows.Forms.Label lblKeyAdmin2NickName;
        private System.Windows.Forms.Label lblValAdmin2Mobile;
        private System.Windows.Forms.Label lblKeyAdmin2Mobile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelAdmin3;
        private System.Windows.Forms.PictureBox picAdmin3ShowPwd;
        private System.Windows.Forms.Label lblValAdmin3Pwd;
        private System.Windows.Forms.Label lblKeyAdmin3Pwd;
        private System.Windows.Forms.Label lblValAdmin3Account;
        private System.Windows.Forms.Label lblKeyAdmin3Account;
        private UI.Controls.ButtonEx.ButtonEx btnAdmin3Unbind;
        private System.Windows.Forms.ToolStripMenuItem tsmiSearch;
    }
}
