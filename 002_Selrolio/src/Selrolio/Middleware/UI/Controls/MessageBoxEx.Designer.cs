namespace Selrolio.Middleware.UI.Controls
{
    partial class MessageBoxEx
    {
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
            this.components = new System.ComponentModel.Container();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelBtnArea = new System.Windows.Forms.Panel();
            this.btnOK = new ButtonEx.ButtonEx();
            this.btnCanel = new ButtonEx.ButtonEx();
            this.lblMessage = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelMain.SuspendLayout();
            this.panelBtnArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelBtnArea);
            this.panelMain.Controls.Add(this.lblMessage);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(1, 42);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(284, 118);
            this.panelMain.TabIndex = 2;
            // 
            // panelBtnArea
            // 
            this.panelBtnArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBtnArea.Controls.Add(this.btnOK);
            this.panelBtnArea.Controls.Add(this.btnCanel);
            this.panelBtnArea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBtnArea.Location = new System.Drawing.Point(0, 83);
            this.panelBtnArea.Name = "panelBtnArea";
            this.panelBtnArea.Size = new System.Drawing.Size(284, 35);
            this.panelBtnArea.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnOK.Location = new System.Drawing.Point(99, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Radius = 1;
            this.btnOK.Size = new System.Drawing.Size(58, 25);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCanel
            // 
            this.btnCanel.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
            this.btnCanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCanel.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCanel.Location = new System.Drawing.Point(179, 6);
            this.btnCanel.Name = "btnCanel";
            this.btnCanel.Radius = 1;
            this.btnCanel.Size = new System.Drawing.Size(58, 25);
            this.btnCanel.TabIndex = 1;
            this.btnCanel.Text = "取消";
            this.btnCanel.UseVisualStyleBackColor = true;
            this.btnCanel.Click += new System.EventHandler(this.btnCanel_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.White;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMessage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMessage.Location = new System.Drawing.Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(284, 80);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "...";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // MessageBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 9F);
            this.ClientSize = new System.Drawing.Size(286, 161);
            this.Controls.Add(this.panelMain);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(243, 161);
            this.Name = "MessageBoxEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.panelMain.ResumeLayout(false);
            this.panelBtnArea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Label lblMessage;
        private ButtonEx.ButtonEx btnOK;
        private ButtonEx.ButtonEx btnCanel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panelBtnArea;
    }
}
