namespace Selrolio.Middleware.UI
{
    partial class DBSelectForm
    {
        /// <summary> 
        /// 必须的设计器变量。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKeyTitle = new System.Windows.Forms.Label();
            this.lblLine = new System.Windows.Forms.Label();
            this.lblKeyServerName = new System.Windows.Forms.Label();
            this.txtValServerName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtValPwd = new System.Windows.Forms.TextBox();
            this.txtValUser = new System.Windows.Forms.TextBox();
            this.lblKeyPwd = new System.Windows.Forms.Label();
            this.lblKeyUser = new System.Windows.Forms.Label();
            this.radSqlConTypeUser = new System.Windows.Forms.RadioButton();
            this.radSqlConTypeWindow = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnFoundCust = new Controls.ButtonEx.ButtonEx();
            this.ddlDBName = new System.Windows.Forms.ComboBox();
            this.lblKeyDBName = new System.Windows.Forms.Label();
            this.lblKeyConDBName = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKeyTitle
            // 
            this.lblKeyTitle.AutoSize = true;
            this.lblKeyTitle.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKeyTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(112)))), ((int)(((byte)(176)))));
            this.lblKeyTitle.Location = new System.Drawing.Point(14, 30);
            this.lblKeyTitle.Name = "lblKeyTitle";
            this.lblKeyTitle.Size = new System.Drawing.Size(252, 22);
            this.lblKeyTitle.TabIndex = 0;
            this.lblKeyTitle.Text = "2、本地数据库连接设置";
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLine.Location = new System.Drawing.Point(14, 59);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new System.Drawing.Size(584, 2);
            this.lblLine.TabIndex = 1;
            // 
            // lblKeyServerName
            // 
            this.lblKeyServerName.AutoSize = true;
            this.lblKeyServerName.Location = new System.Drawing.Point(84, 78);
            this.lblKeyServerName.Name = "lblKeyServerName";
            this.lblKeyServerName.Size = new System.Drawing.Size(65, 12);
            this.lblKeyServerName.TabIndex = 2;
            this.lblKeyServerName.Text = "服务器名：";
            // 
            // txtValServerName
            // 
            this.txtValServerName.Location = new System.Drawing.Point(155, 75);
            this.txtValServerName.Name = "txtValServerName";
            this.txtValServerName.Size = new System.Drawing.Size(318, 21);
            this.txtValServerName.TabIndex = 3;
            this.txtValServerName.Text = ".";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.txtValPwd);
            this.panel1.Controls.Add(this.txtValUser);
            this.panel1.Controls.Add(this.lblKeyPwd);
            this.panel1.Controls.Add(this.lblKeyUser);
            this.panel1.Controls.Add(this.radSqlConTypeUser);
            this.panel1.Controls.Add(this.radSqlConTypeWindow);
            this.panel1.Location = new System.Drawing.Point(16, 114);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(582, 113);
            this.panel1.TabIndex = 4;
            // 
            // txtValPwd
            // 
            this.txtValPwd.Enabled = false;
            this.txtValPwd.Location = new System.Drawing.Point(177, 83);
            this.txtValPwd.Name = "txtValPwd";
            this.txtValPwd.PasswordChar = '*';
            this.txtValPwd.Size = new System.Drawing.Size(280, 21);
            this.txtValPwd.TabIndex = 7;
            // 
            // txtValUser
            // 
            this.txtValUser.Enabled = false;
            this.txtValUser.Location = new System.Drawing.Point(177, 55);
            this.txtValUser.Name = "txtValUser";
            this.txtValUser.Size = new System.Drawing.Size(280, 21);
            this.txtValUser.TabIndex = 6;
            // 
            // lblKeyPwd
            // 
            this.lblKeyPwd.AutoSize = true;
            this.lblKeyPwd.Location = new System.Drawing.Point(109, 86);
            this.lblKeyPwd.Name = "lblKeyPwd";
            this.lblKeyPwd.Size = new System.Drawing.Size(53, 12);
            this.lblKeyPwd.TabIndex = 5;
            this.lblKeyPwd.Text = "登录密码";
            // 
            // lblKeyUser
            // 
            this.lblKeyUser.AutoSize = true;
            this.lblKeyUser.Location = new System.Drawing.Point(109, 59);
            this.lblKeyUser.Name = "lblKeyUser";
            this.lblKeyUser.Size = new System.Drawing.Size(53, 12);
            this.lblKeyUser.TabIndex = 4;
            this.lblKeyUser.Text = "登录用户";
            // 
            // radSqlConTypeUser
            // 
            this.radSqlConTypeUser.AutoSize = true;
            this.radSqlConTypeUser.Location = new System.Drawing.Point(67, 31);
            this.radSqlConTypeUser.Name = "radSqlConTypeUser";
            this.radSqlConTypeUser.Size = new System.Drawing.Size(155, 16);
            this.radSqlConTypeUser.TabIndex = 3;
            this.radSqlConTypeUser.TabStop = true;
            this.radSqlConTypeUser.Text = "使用SQL Server身份验证";
            this.radSqlConTypeUser.UseVisualStyleBackColor = true;
            this.radSqlConTypeUser.CheckedChanged += new System.EventHandler(this.radSqlConTypeUser_CheckedChanged);
            // 
            // radSqlConTypeWindow
            // 
            this.radSqlConTypeWindow.AutoSize = true;
            this.radSqlConTypeWindow.Checked = true;
            this.radSqlConTypeWindow.Location = new System.Drawing.Point(67, 12);
            this.radSqlConTypeWindow.Name = "radSqlConTypeWindow";
            this.radSqlConTypeWindow.Size = new System.Drawing.Size(137, 16);
            this.radSqlConTypeWindow.TabIndex = 2;
            this.radSqlConTypeWindow.TabStop = true;
            this.radSqlConTypeWindow.Text = "使用Windows身份验证";
            this.radSqlConTypeWindow.UseVisualStyleBackColor = true;
            this.radSqlConTypeWindow.CheckedChanged += new System.EventHandler(this.radSqlConTypeWindow_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.btnFoundCust);
            this.panel2.Controls.Add(this.ddlDBName);
            this.panel2.Controls.Add(this.lblKeyDBName);
            this.panel2.Controls.Add(this.lblKeyConDBName);
            this.panel2.Location = new System.Drawing.Point(16, 248);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(582, 102);
            this.panel2.TabIndex = 5;
            // 
            // btnFoundCust
            // 
            this.btnFoundCust.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnFoundCust.ForeColor = System.Drawing.Color.White;
            this.btnFoundCust.Location = new System.Drawing.Point(440, 38);
            this.btnFoundCust.Name = "btnFoundCust";
            this.btnFoundCust.Radius = 1;
            this.btnFoundCust.Size = new System.Drawing.Size(75, 23);
            this.btnFoundCust.TabIndex = 8;
            this.btnFoundCust.Text = "找回商户";
            this.btnFoundCust.UseVisualStyleBackColor = true;
            this.btnFoundCust.Visible = false;
            this.btnFoundCust.Click += new System.EventHandler(this.btnFoundCust_Click);
            // 
            // ddlDBName
            // 
            this.ddlDBName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlDBName.FormattingEnabled = true;
            this.ddlDBName.Location = new System.Drawing.Point(165, 41);
            this.ddlDBName.Name = "ddlDBName";
            this.ddlDBName.Size = new System.Drawing.Size(250, 20);
            this.ddlDBName.TabIndex = 2;
            this.ddlDBName.Click += new System.EventHandler(this.ddlDBName_Click);
            // 
            // lblKeyDBName
            // 
            this.lblKeyDBName.AutoSize = true;
            this.lblKeyDBName.Location = new System.Drawing.Point(83, 44);
            this.lblKeyDBName.Name = "lblKeyDBName";
            this.lblKeyDBName.Size = new System.Drawing.Size(65, 12);
            this.lblKeyDBName.TabIndex = 1;
            this.lblKeyDBName.Text = "数据库名称";
            // 
            // lblKeyConDBName
            // 
            this.lblKeyConDBName.AutoSize = true;
            this.lblKeyConDBName.Location = new System.Drawing.Point(49, 14);
            this.lblKeyConDBName.Name = "lblKeyConDBName";
            this.lblKeyConDBName.Size = new System.Drawing.Size(101, 12);
            this.lblKeyConDBName.TabIndex = 0;
            this.lblKeyConDBName.Text = "连接到一个数据库";
            // 
            // DBSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtValServerName);
            this.Controls.Add(this.lblKeyServerName);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblKeyTitle);
            this.Name = "DBSelectForm";
            this.Size = new System.Drawing.Size(617, 478);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblKeyTitle;
        private System.Windows.Forms.Label lblLine;
        private System.Windows.Forms.Label lblKeyServerName;
        private System.Windows.Forms.TextBox txtValServerName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtValPwd;
        private System.Windows.Forms.TextBox txtValUser;
        private System.Windows.Forms.Label lblKeyPwd;
        private System.Windows.Forms.Label lblKeyUser;
        private System.Windows.Forms.RadioButton radSqlConTypeUser;
        private System.Windows.Forms.RadioButton radSqlConTypeWindow;
        private Controls.ButtonEx.ButtonEx btnFoundCust;
        private System.Windows.Forms.ComboBox ddlDBName;
        private System.Windows.Forms.Label lblKeyDBName;
        private System.Windows.Forms.Label lblKeyConDBName;
    }
}
