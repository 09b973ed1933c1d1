namespace Selrolio.Middleware.UI
{
    partial class ServiceSetForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

         
        private void InitializeComponent()
        {
            this.lblLine1 = new System.Windows.Forms.Label();
            this.lblKeySerStatus = new System.Windows.Forms.Label();
            this.lblKeySerUrl = new System.Windows.Forms.Label();
            this.lblKeyIP = new System.Windows.Forms.Label();
            this.lblValSerStatus = new System.Windows.Forms.Label();
            this.lblValSerUrl = new System.Windows.Forms.LinkLabel();
            this.ddlIP = new System.Windows.Forms.ComboBox();
            this.lblKeyPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.lblLine2Pre = new System.Windows.Forms.Label();
            this.checkServcieStart = new System.Windows.Forms.CheckBox();
            this.lblSplitLine = new System.Windows.Forms.Label();
            this.lblServcieStartMsg = new System.Windows.Forms.Label();
            this.btnScanQr = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.btnStop = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.btnStart = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.SuspendLayout();
            // 
            // lblLine1
            // 
            this.lblLine1.AutoSize = true;
            this.lblLine1.Location = new System.Drawing.Point(208, 106);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Size = new System.Drawing.Size(383, 12);
            this.lblLine1.TabIndex = 0;
            this.lblLine1.Text = "适用于配置扫码购复核，自助收银安卓版，店务通APP，餐饮微信店务通";
            // 
            // lblKeySerStatus
            // 
            this.lblKeySerStatus.AutoSize = true;
            this.lblKeySerStatus.Location = new System.Drawing.Point(220, 159);
            this.lblKeySerStatus.Name = "lblKeySerStatus";
            this.lblKeySerStatus.Size = new System.Drawing.Size(65, 12);
            this.lblKeySerStatus.TabIndex = 1;
            this.lblKeySerStatus.Text = "服务状态：";
            // 
            // lblKeySerUrl
            // 
            this.lblKeySerUrl.AutoSize = true;
            this.lblKeySerUrl.Location = new System.Drawing.Point(222, 200);
            this.lblKeySerUrl.Name = "lblKeySerUrl";
            this.lblKeySerUrl.Size = new System.Drawing.Size(65, 12);
            this.lblKeySerUrl.TabIndex = 2;
            this.lblKeySerUrl.Text = "服务地址：";
            // 
            // lblKeyIP
            // 
            this.lblKeyIP.AutoSize = true;
            this.lblKeyIP.Location = new System.Drawing.Point(222, 240);
            this.lblKeyIP.Name = "lblKeyIP";
            this.lblKeyIP.Size = new System.Drawing.Size(89, 12);
            this.lblKeyIP.TabIndex = 3;
            this.lblKeyIP.Text = "域名或IP地址：";
            // 
            // lblValSerStatus
            // 
            this.lblValSerStatus.AutoSize = true;
            this.lblValSerStatus.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblValSerStatus.ForeColor = System.Drawing.Color.Red;
            this.lblValSerStatus.Location = new System.Drawing.Point(416, 152);
            this.lblValSerStatus.Name = "lblValSerStatus";
            this.lblValSerStatus.Size = new System.Drawing.Size(58, 22);
            this.lblValSerStatus.TabIndex = 4;
            this.lblValSerStatus.Text = "已停止";
            // 
            // lblValSerUrl
            // 
            this.lblValSerUrl.AutoSize = true;
            this.lblValSerUrl.Location = new System.Drawing.Point(339, 200);
            this.lblValSerUrl.Name = "lblValSerUrl";
            this.lblValSerUrl.Size = new System.Drawing.Size(23, 12);
            this.lblValSerUrl.TabIndex = 5;
            this.lblValSerUrl.TabStop = true;
            this.lblValSerUrl.Text = "...";
            this.lblValSerUrl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblValSerUrl_LinkClicked);
            // 
            // ddlIP
            // 
            this.ddlIP.FormattingEnabled = true;
            this.ddlIP.Location = new System.Drawing.Point(317, 237);
            this.ddlIP.Name = "ddlIP";
            this.ddlIP.Size = new System.Drawing.Size(178, 20);
            this.ddlIP.TabIndex = 6;
            this.ddlIP.Click += new System.EventHandler(this.ddlIP_Click);
            // 
            // lblKeyPort
            // 
            this.lblKeyPort.AutoSize = true;
            this.lblKeyPort.Location = new System.Drawing.Point(521, 240);
            this.lblKeyPort.Name = "lblKeyPort";
            this.lblKeyPort.Size = new System.Drawing.Size(53, 12);
            this.lblKeyPort.TabIndex = 7;
            this.lblKeyPort.Text = "端口号：";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(590, 236);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(71, 21);
            this.txtPort.TabIndex = 8;
            // 
            // lblLine2
            // 
            this.lblLine2.AutoSize = true;
            this.lblLine2.Location = new System.Drawing.Point(280, 276);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Size = new System.Drawing.Size(329, 12);
            this.lblLine2.TabIndex = 9;
            this.lblLine2.Text = "内网IP地址，外网IP地址或域名。端口号是从0到65535的整数";
            // 
            // lblLine2Pre
            // 
            this.lblLine2Pre.AutoSize = true;
            this.lblLine2Pre.ForeColor = System.Drawing.Color.Red;
            this.lblLine2Pre.Location = new System.Drawing.Point(254, 276);
            this.lblLine2Pre.Name = "lblLine2Pre";
            this.lblLine2Pre.Size = new System.Drawing.Size(29, 12);
            this.lblLine2Pre.TabIndex = 13;
            this.lblLine2Pre.Text = "本机";
            // 
            // checkServcieStart
            // 
            this.checkServcieStart.AutoSize = true;
            this.checkServcieStart.Location = new System.Drawing.Point(210, 39);
            this.checkServcieStart.Name = "checkServcieStart";
            this.checkServcieStart.Size = new System.Drawing.Size(144, 16);
            this.checkServcieStart.TabIndex = 14;
            this.checkServcieStart.Text = "自动启动（系统服务）";
            this.checkServcieStart.UseVisualStyleBackColor = true;
            this.checkServcieStart.CheckedChanged += new System.EventHandler(this.checkServcieStart_CheckedChanged);
            // 
            // lblSplitLine
            // 
            this.lblSplitLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSplitLine.Location = new System.Drawing.Point(193, 70);
            this.lblSplitLine.Name = "lblSplitLine";
            this.lblSplitLine.Size = new System.Drawing.Size(550, 2);
            this.lblSplitLine.TabIndex = 18;
            // 
            // lblServcieStartMsg
            // 
            this.lblServcieStartMsg.AutoSize = true;
            this.lblServcieStartMsg.Location = new System.Drawing.Point(382, 43);
            this.lblServcieStartMsg.Name = "lblServcieStartMsg";
            this.lblServcieStartMsg.Size = new System.Drawing.Size(0, 12);
            this.lblServcieStartMsg.TabIndex = 19;
            // 
            // btnScanQr
            // 
            this.btnScanQr.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnScanQr.ForeColor = System.Drawing.Color.White;
            this.btnScanQr.Location = new System.Drawing.Point(523, 304);
            this.btnScanQr.Name = "btnScanQr";
            this.btnScanQr.Radius = 1;
            this.btnScanQr.Size = new System.Drawing.Size(75, 23);
            this.btnScanQr.TabIndex = 12;
            this.btnScanQr.Text = "扫码配置";
            this.btnScanQr.UseVisualStyleBackColor = true;
            this.btnScanQr.Click += new System.EventHandler(this.btnScanQr_Click);
            // 
            // btnStop
            // 
            this.btnStop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnStop.ForeColor = System.Drawing.Color.White;
            this.btnStop.Location = new System.Drawing.Point(420, 304);
            this.btnStop.Name = "btnStop";
            this.btnStop.Radius = 1;
            this.btnStop.Size = new System.Drawing.Size(75, 23);
            this.btnStop.TabIndex = 11;
            this.btnStop.Text = "停止";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnStart.ForeColor = System.Drawing.Color.White;
            this.btnStart.Location = new System.Drawing.Point(311, 304);
            this.btnStart.Name = "btnStart";
            this.btnStart.Radius = 1;
            this.btnStart.Size = new System.Drawing.Size(75, 23);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "启动";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // ServiceSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblServcieStartMsg);
            this.Controls.Add(this.lblSplitLine);
            this.Controls.Add(this.checkServcieStart);
            this.Controls.Add(this.lblLine2Pre);
            this.Controls.Add(this.btnScanQr);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lblLine2);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.lblKeyPort);
            this.Controls.Add(this.ddlIP);
            this.Controls.Add(this.lblValSerUrl);
            this.Controls.Add(this.lblValSerStatus);
            this.Controls.Add(this.lblKeyIP);
            this.Controls.Add(this.lblKeySerUrl);
            this.Controls.Add(this.lblKeySerStatus);
            this.Controls.Add(this.lblLine1);
            this.Name = "ServiceSetForm";
            this.Size = new System.Drawing.Size(908, 496);
            this.Load += new System.EventHandler(this.ServiceSetForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblLine1;
        private System.Windows.Forms.Label lblKeySerStatus;
        private System.Windows.Forms.Label lblKeySerUrl;
        private System.Windows.Forms.Label lblKeyIP;
        private System.Windows.Forms.Label lblValSerStatus;
        private System.Windows.Forms.LinkLabel lblValSerUrl;
        private System.Windows.Forms.ComboBox ddlIP;
        private System.Windows.Forms.Label lblKeyPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label lblLine2;
        private Controls.ButtonEx.ButtonEx btnStart;
        private Controls.ButtonEx.ButtonEx btnStop;
        private Controls.ButtonEx.ButtonEx btnScanQr;
        private System.Windows.Forms.Label lblLine2Pre;
        private System.Windows.Forms.CheckBox checkServcieStart;
        private System.Windows.Forms.Label lblSplitLine;
        private System.Windows.Forms.Label lblServcieStartMsg;
    }
}
