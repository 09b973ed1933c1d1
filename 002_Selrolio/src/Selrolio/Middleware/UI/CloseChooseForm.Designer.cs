namespace Selrolio.Middleware.UI
{
    partial class CloseChooseForm
    {

        #region 窗体设计器代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbDead = new System.Windows.Forms.RadioButton();
            this.rbHide = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOk = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbDead
            // 
            this.rbDead.AutoSize = true;
            this.rbDead.Location = new System.Drawing.Point(7, 68);
            this.rbDead.Name = "rbDead";
            this.rbDead.Size = new System.Drawing.Size(71, 16);
            this.rbDead.TabIndex = 5;
            this.rbDead.Tag = "Exit";
            this.rbDead.Text = "完全退出";
            this.rbDead.UseVisualStyleBackColor = true;
            // 
            // rbHide
            // 
            this.rbHide.AutoSize = true;
            this.rbHide.Checked = true;
            this.rbHide.Location = new System.Drawing.Point(7, 19);
            this.rbHide.Name = "rbHide";
            this.rbHide.Size = new System.Drawing.Size(47, 16);
            this.rbHide.TabIndex = 4;
            this.rbHide.TabStop = true;
            this.rbHide.Tag = "Mini";
            this.rbHide.Text = "最小化";
            this.rbHide.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbDead);
            this.panel1.Controls.Add(this.rbHide);
            this.panel1.Location = new System.Drawing.Point(12, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(248, 93);
            this.panel1.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(169, 134);
            this.btnOk.Name = "btnOk";
            this.btnOk.Radius = 1;
            this.btnOk.Size = new System.Drawing.Size(82, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CloseChooseForm
            // 
            this.MaximizeBox = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 163);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CloseChooseForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "关闭前选择";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.RadioButton rbDead;
        private System.Windows.Forms.RadioButton rbHide;
        private System.Windows.Forms.Panel panel1;
        private Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx btnOk;
    }
}
