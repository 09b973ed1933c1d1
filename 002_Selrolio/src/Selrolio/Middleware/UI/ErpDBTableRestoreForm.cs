/*
 * Shows the database tables configured for one product code and lets an admin-validated user
 * download and restore them. The constructor loads the config rows into `_list` and binds them to
 * the grid. The admin button's validation dialog reveals the hidden download-and-restore button.
 * That button attaches three handlers to `SysBI` callbacks and runs download, then restore. The
 * handlers update the message box and the matching rows on the UI thread.
 */
using Selrolio.BI.Sys;
using Selrolio.Lib.Helper;
using Selrolio.Model.Sys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
    public class ErpDBTableRestoreForm : BaseForm
    {

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView gridList;
        private Controls.ButtonEx.ButtonEx btnYsAdminLogin;
        private Controls.ButtonEx.ButtonEx btnDownloadAndRestore;
        private string _sqlConn;
        private string _branchNo;
        private string _productCode;
        /// <summary>
        /// One row per configured table; the callbacks find rows here by table name and change them
        /// in place, so the grid must stay bound to this list.
        /// </summary>
        private List<ErpDBTableBakAndRestoreConfigRow> _list;
        private System.Windows.Forms.DataGridViewTextBoxColumn DBTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DownloadRes;
        private System.Windows.Forms.DataGridViewTextBoxColumn RestoreRes;
        private System.Windows.Forms.TextBox txtMessages;
        private int _custId = -1;
        public ErpDBTableRestoreForm(string sqlConn, int custId, string br, string productCode)
        {
            InitializeComponent();
            // Config loading and grid binding are skipped when the form is hosted in the designer.
            if (!this.DesignMode)
            {
                this._sqlConn = sqlConn;
                this._custId = custId;
                this._branchNo = br;
                this._productCode = productCode;
                this.LoadData();
            }
        }

        private void LoadData()
        {
            List<ErpDBTableBakAndRestoreModel>  list = AppConfigHelper.GetErpDBTableBakSetInstrance();
            // If no config is returned, `_list` stays null, and the download-and-restore click
            // does nothing.
            if (list != null)
            {
                // Product codes are matched as comma-wrapped entries: for product "B", ",A,B,"
                // matches but ",AB," does not.
                var r = list.Where(x => x.ProductCode.Contains("," + this._productCode + ",")).FirstOrDefault();
                if (r == null)
                {
                    this._list = new List<ErpDBTableBakAndRestoreConfigRow>();
                    this.gridList.DataSource = this._list;
                    return;
                }
                // Every row starts with × in both status columns; the callbacks replace them with
                // √.
                this._list = r.Tables.Select(x => new ErpDBTableBakAndRestoreConfigRow() { DBTable =x, DownloadRes="×", RestoreRes="×" }).ToList();
                this.gridList.DataSource = this._list;
            }
        }

        private void btnYsAdminLogin_Click(object sender, EventArgs e)
        {
            AdminValidForm f = new AdminValidForm(this._custId, null);
            // Successful validation only makes the button visible, since the designer sets
            // `Visible` to false.
            f.ShowParentOperBtnCallBack += () => {
                btnDownloadAndRestore.Visible = true;
            };
            f.ShowDialog();
        }

        private void btnDownloadAndRestore_Click(object sender, EventArgs e)
        {
            if (this._list != null && this._list.Count > 0)
            {
                try
                {
                    // Handlers are attached just before the calls and removed in `finally`, so
                    // repeated clicks do not stack duplicate subscriptions on the `SysBI`
                    // callbacks.
                    SysBI.ErpDBRestore_NoticeFormCallBack += NoticeFormCallBack;
                    SysBI.ErpDBRestore_FileDownloadCompleteCallBack += FileDownloadCompleteCallBack;
                    SysBI.ErpDBRestore_FileRestoreCompleteCallBack += FileRestoreCompleteCallBack;

                     SysBI.ErpDBTableDownload(this._custId, this._branchNo, this._productCode);
                     SysBI.ErpDBTableRestore(this._custId,this._branchNo,this._productCode,this._sqlConn);

                }
                catch (Exception ex)
                {
                    // Failures are only logged; the user gets no dialog.
                    SysLogHelper.Error(null, ex);
                }
                finally
                {
                    SysBI.ErpDBRestore_NoticeFormCallBack -= NoticeFormCallBack;
                    SysBI.ErpDBRestore_FileDownloadCompleteCallBack -= FileDownloadCompleteCallBack;
                    SysBI.ErpDBRestore_FileRestoreCompleteCallBack -= FileRestoreCompleteCallBack;
                }
            }
        }

        public void NoticeFormCallBack(string msg)
        {
            // `Invoke` runs the update on the form's thread, whichever thread raises the callback.
            this.Invoke(new Action(() => {
                this.txtMessages.AppendText(msg + " " + DateTime.Now.ToString("HH:mm:ss\r\n"));
                this.txtMessages.ScrollToCaret();
            }));
        }

        public void FileDownloadCompleteCallBack(string table, string fileName)
        {
            this.Invoke(new Action(() => {
                // Assumes the reported table is in `_list`; an unknown name yields null here.
                var vv = this._list.Where(x => x.DBTable == table).FirstOrDefault();
                vv.DownloadRes = "√";
                // File names accumulate with a trailing space, so downloads of "f1" then "f2" give
                // "f1 f2 ".
                vv.FileName = vv.FileName + fileName +" ";
                // Binding an empty list and then `_list` again makes the grid re-read the changed
                // rows, since a plain `List` sends no change notifications.
                this.gridList.DataSource = new List<ErpDBTableBakAndRestoreConfigRow>();
                this.gridList.DataSource = this._list;
            }));
        }

        public void FileRestoreCompleteCallBack(string table)
        {
            this.Invoke(new Action(() => {
                var vv = this._list.Where(x => x.DBTable == table).FirstOrDefault();
                vv.RestoreRes = "√";
                this.gridList.DataSource = new List<ErpDBTableBakAndRestoreConfigRow>();
                this.gridList.DataSource = this._list;
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.gridList = new System.Windows.Forms.DataGridView();
            this.btnYsAdminLogin = new Controls.ButtonEx.ButtonEx();
            this.btnDownloadAndRestore = new Controls.ButtonEx.ButtonEx();
            this.DBTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DownloadRes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RestoreRes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtMessages = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridList
            // 
            this.gridList.AllowUserToAddRows = false;
            this.gridList.AllowUserToDeleteRows = false;
            this.gridList.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.gridList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.DBTable,
            this.FileName,
            this.DownloadRes,
            this.RestoreRes});
            this.gridList.Location = new System.Drawing.Point(13, 56);
            this.gridList.Name = "gridList";
            this.gridList.ReadOnly = true;
            this.gridList.RowTemplate.Height = 23;
            this.gridList.Size = new System.Drawing.Size(773, 259);
            this.gridList.TabIndex = 0;
            // 
            // btnYsAdminLogin
            // 
            this.btnYsAdminLogin.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
            this.btnYsAdminLogin.ForeColor = System.Drawing.Color.White;
            this.btnYsAdminLogin.Location = new System.Drawing.Point(529, 321);
            this.btnYsAdminLogin.Name = "btnYsAdminLogin";
            this.btnYsAdminLogin.Radius = 1;
            this.btnYsAdminLogin.Size = new System.Drawing.Size(75, 23);
            this.btnYsAdminLogin.TabIndex = 1;
            this.btnYsAdminLogin.Text = "验权";
            this.btnYsAdminLogin.UseVisualStyleBackColor = true;
            this.btnYsAdminLogin.Click += new System.EventHandler(this.btnYsAdminLogin_Click);
            // 
            // btnDownloadAndRestore
            // 
            this.btnDownloadAndRestore.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
            this.btnDownloadAndRestore.ForeColor = System.Drawing.Color.White;
            this.btnDownloadAndRestore.Location = new System.Drawing.Point(678, 321);
            this.btnDownloadAndRestore.Name = "btnDownloadAndRestore";
            this.btnDownloadAndRestore.Radius = 1;
            this.btnDownloadAndRestore.Size = new System.Drawing.Size(75, 23);
            this.btnDownloadAndRestore.TabIndex = 2;
            this.btnDownloadAndRestore.Text = "下载并还原";
            this.btnDownloadAndRestore.UseVisualStyleBackColor = true;
            this.btnDownloadAndRestore.Visible = false;
            this.btnDownloadAndRestore.Click += new System.EventHandler(this.btnDownloadAndRestore_Click);
            // 
            // DBTable
            // 
            this.DBTable.DataPropertyName = "DBTable";
            this.DBTable.HeaderText = "DB表";
            this.DBTable.Name = "DBTable";
            this.DBTable.ReadOnly = true;
            this.DBTable.Width = 200;
            // 
            // FileName
            // 
            this.FileName.DataPropertyName = "FileName";
            this.FileName.HeaderText = "文件";
            this.FileName.MinimumWidth = 200;
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            this.FileName.Width = 430;
            // 
            // DownloadRes
            // 
            this.DownloadRes.DataPropertyName = "DownloadRes";
            this.DownloadRes.HeaderText = "下载";
            this.DownloadRes.Name = "DownloadRes";
            this.DownloadRes.ReadOnly = true;
            this.DownloadRes.Width = 40;
            // 
            // RestoreRes
            // 
            this.RestoreRes.DataPropertyName = "RestoreRes";
            this.RestoreRes.HeaderText = "还原";
            this.RestoreRes.Name = "RestoreRes";
            this.RestoreRes.ReadOnly = true;
            this.RestoreRes.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.RestoreRes.Width = 40;
            // 
            // txtMessages
            // 
            this.txtMessages.Location = new System.Drawing.Point(13, 350);
            this.txtMessages.Multiline = true;
            this.txtMessages.Name = "txtMessages";
            this.txtMessages.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtMessages.Size = new System.Drawing.Size(773, 87);
            this.txtMessages.TabIndex = 3;
            // 
            // ErpDBTableRestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.txtMessages);
            this.Controls.Add(this.btnDownloadAndRestore);
            this.Controls.Add(this.btnYsAdminLogin);
            this.Controls.Add(this.gridList);
            this.Name = "ErpDBTableRestoreForm";
            this.Text = "SqlServer表还原";
            this.TextCenter = false;
            ((System.ComponentModel.ISupportInitialize)(this.gridList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
