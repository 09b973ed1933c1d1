namespace Selrolio.Middleware.UI
{
    partial class ProductSelectForm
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelmain = new System.Windows.Forms.Panel();
            this.panelNotice = new System.Windows.Forms.Panel();
            this.btnChangeProduct = new Selrolio.Middleware.UI.Controls.ButtonEx.ButtonEx();
            this.label1 = new System.Windows.Forms.Label();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.lblProductItem4 = new System.Windows.Forms.Label();
            this.lblProductItem3 = new System.Windows.Forms.Label();
            this.lblProductItem2 = new System.Windows.Forms.Label();
            this.lblProductItem1 = new System.Windows.Forms.Label();
            this.lblLineBold = new System.Windows.Forms.Label();
            this.lblLineLong = new System.Windows.Forms.Label();
            this.panelCatering = new System.Windows.Forms.Panel();
            this.panelSpecSale = new System.Windows.Forms.Panel();
            this.panelTengYun = new System.Windows.Forms.Panel();
            this.panelRetail = new System.Windows.Forms.Panel();
            this.panelmain.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelmain
            // 
            this.panelmain.Controls.Add(this.panelNotice);
            this.panelmain.Controls.Add(this.panelTitle);
            this.panelmain.Controls.Add(this.panelRetail);
            this.panelmain.Controls.Add(this.panelCatering);
            this.panelmain.Controls.Add(this.panelSpecSale);
            this.panelmain.Controls.Add(this.panelTengYun);
            this.panelmain.Location = new System.Drawing.Point(49, 3);
            this.panelmain.Name = "panelmain";
            this.panelmain.Size = new System.Drawing.Size(515, 472);
            this.panelmain.TabIndex = 0;
            // 
            // panelNotice
            // 
            this.panelNotice.Controls.Add(this.btnChangeProduct);
            this.panelNotice.Controls.Add(this.label1);
            this.panelNotice.Location = new System.Drawing.Point(82, 374);
            this.panelNotice.Name = "panelNotice";
            this.panelNotice.Size = new System.Drawing.Size(314, 26);
            this.panelNotice.TabIndex = 0;
            this.panelNotice.Visible = false;
            // 
            // btnChangeProduct
            // 
            this.btnChangeProduct.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(161)))), ((int)(((byte)(224)))));
            this.btnChangeProduct.ForeColor = System.Drawing.Color.White;
            this.btnChangeProduct.Location = new System.Drawing.Point(222, 1);
            this.btnChangeProduct.Name = "btnChangeProduct";
            this.btnChangeProduct.Radius = 1;
            this.btnChangeProduct.Size = new System.Drawing.Size(75, 23);
            this.btnChangeProduct.TabIndex = 1;
            this.btnChangeProduct.Text = "确定更新";
            this.btnChangeProduct.UseVisualStyleBackColor = true;
            this.btnChangeProduct.Click += new System.EventHandler(this.btnChangeProduct_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "业务库产品类型有改动，请重新选择";
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.lblProductItem4);
            this.panelTitle.Controls.Add(this.lblProductItem3);
            this.panelTitle.Controls.Add(this.lblProductItem2);
            this.panelTitle.Controls.Add(this.lblProductItem1);
            this.panelTitle.Controls.Add(this.lblLineBold);
            this.panelTitle.Controls.Add(this.lblLineLong);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(515, 80);
            this.panelTitle.TabIndex = 0;
            // 
            // lblProductItem4
            // 
            this.lblProductItem4.Location = new System.Drawing.Point(240, 29);
            this.lblProductItem4.Name = "lblProductItem4";
            this.lblProductItem4.Size = new System.Drawing.Size(80, 40);
            this.lblProductItem4.TabIndex = 5;
            this.lblProductItem4.Text = "腾云";
            this.lblProductItem4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProductItem4.Click += new System.EventHandler(this.lblProductItem4_Click);
            // 
            // lblProductItem3
            // 
            this.lblProductItem3.Location = new System.Drawing.Point(160, 29);
            this.lblProductItem3.Name = "lblProductItem3";
            this.lblProductItem3.Size = new System.Drawing.Size(80, 40);
            this.lblProductItem3.TabIndex = 4;
            this.lblProductItem3.Text = "专卖";
            this.lblProductItem3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProductItem3.Click += new System.EventHandler(this.lblProductItem3_Click);
            // 
            // lblProductItem2
            // 
            this.lblProductItem2.Location = new System.Drawing.Point(80, 29);
            this.lblProductItem2.Name = "lblProductItem2";
            this.lblProductItem2.Size = new System.Drawing.Size(80, 40);
            this.lblProductItem2.TabIndex = 3;
            this.lblProductItem2.Text = "餐饮";
            this.lblProductItem2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProductItem2.Click += new System.EventHandler(this.lblProductItem2_Click);
            // 
            // lblProductItem1
            // 
            this.lblProductItem1.Location = new System.Drawing.Point(0, 29);
            this.lblProductItem1.Name = "lblProductItem1";
            this.lblProductItem1.Size = new System.Drawing.Size(80, 40);
            this.lblProductItem1.TabIndex = 2;
            this.lblProductItem1.Text = "零售";
            this.lblProductItem1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblProductItem1.Click += new System.EventHandler(this.lblProductItem1_Click);
            // 
            // lblLineBold
            // 
            this.lblLineBold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(112)))), ((int)(((byte)(176)))));
            this.lblLineBold.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLineBold.Location = new System.Drawing.Point(0, 75);
            this.lblLineBold.Name = "lblLineBold";
            this.lblLineBold.Size = new System.Drawing.Size(80, 4);
            this.lblLineBold.TabIndex = 1;
            // 
            // lblLineLong
            // 
            this.lblLineLong.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLineLong.Location = new System.Drawing.Point(0, 76);
            this.lblLineLong.Name = "lblLineLong";
            this.lblLineLong.Size = new System.Drawing.Size(512, 2);
            this.lblLineLong.TabIndex = 0;
            // 
            // panelCatering
            // 
            this.panelCatering.Location = new System.Drawing.Point(3, 82);
            this.panelCatering.Name = "panelCatering";
            this.panelCatering.Size = new System.Drawing.Size(509, 292);
            this.panelCatering.TabIndex = 0;
            // 
            // panelSpecSale
            // 
            this.panelSpecSale.Location = new System.Drawing.Point(3, 82);
            this.panelSpecSale.Name = "panelSpecSale";
            this.panelSpecSale.Size = new System.Drawing.Size(509, 292);
            this.panelSpecSale.TabIndex = 11;
            // 
            // panelTengYun
            // 
            this.panelTengYun.Location = new System.Drawing.Point(3, 82);
            this.panelTengYun.Name = "panelTengYun";
            this.panelTengYun.Size = new System.Drawing.Size(509, 292);
            this.panelTengYun.TabIndex = 11;
            // 
            // panelRetail
            // 
            this.panelRetail.Location = new System.Drawing.Point(3, 82);
            this.panelRetail.Name = "panelRetail";
            this.panelRetail.Size = new System.Drawing.Size(509, 292);
            this.panelRetail.TabIndex = 13;
            // 
            // ProductSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelmain);
            this.Name = "ProductSelectForm";
            this.Size = new System.Drawing.Size(617, 478);
            this.Load += new System.EventHandler(this.ProductSelectForm_Load);
            this.panelmain.ResumeLayout(false);
            this.panelTitle.ResumeLayout(false);
            this.panelNotice.ResumeLayout(false);
            this.panelNotice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelmain;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label lblProductItem4;
        private System.Windows.Forms.Label lblProductItem3;
        private System.Windows.Forms.Label lblProductItem2;
        private System.Windows.Forms.Label lblProductItem1;
        private System.Windows.Forms.Label lblLineBold;
        private System.Windows.Forms.Label lblLineLong;
        private System.Windows.Forms.Panel panelRetail;
        private System.Windows.Forms.Panel panelCatering;
        private System.Windows.Forms.Panel panelSpecSale;
        private System.Windows.Forms.Panel panelTengYun;
        private System.Windows.Forms.Panel panelNotice;
        private System.Windows.Forms.Label label1;
        private Controls.ButtonEx.ButtonEx btnChangeProduct;
    }
}
