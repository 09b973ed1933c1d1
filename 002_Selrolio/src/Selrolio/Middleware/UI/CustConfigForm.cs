/*
 * Runs a three-step wizard for a merchant configuration: choose a product, set up the database
 * connection, then set up branch (store) data, each step on its own embedded sub-form. In creating
 * mode, the user can only move to an adjacent step, and each forward move first reads and checks
 * the values from the current sub-form. In view mode, opened through SetPageStatusIsSee, any step
 * can be opened and each one is filled from the stored models. The product code, extension and
 * connection string are kept in fields between steps and merged into the branch data at save, and
 * the save-success callback then receives the result.
 */
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Middleware.UI.Controls.PanelEx;
using Selrolio.Model.Sys;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
	/// <summary>
	/// Step indexes 0, 1 and 2 (product, database, branch) are used throughout as the value of
	/// _currSelectItemIndex, as positions in AllSelectItem and in the sub-form switch.
	/// </summary>
	public class CustConfigForm : BaseForm
	{
		#region 变量存储

		/// <summary>
		/// Product code, taken from the part before '#' in the product sub-form's selection or
		/// copied from an existing configuration.
		/// </summary>
		private string _productCode;
		/// <summary>
		/// 商户产品代码
		/// </summary>
		private string _productCodeExt;
		/// <summary>
		/// 数据库连接字符串
		/// </summary>
		private string _dbConnectStr;
		/// <summary>
		/// 商户配置数据
		/// </summary>
		private CustConfigModel _custConfigInfo;
		/// <summary>
		/// 门店配置数据
		/// </summary>
		private CustConfigBrsModel _branchConfigInfo;
		/// <summary>
		/// 当前选中项
		/// </summary>
		private int _currSelectItemIndex;

		/// <summary>
		/// 是创建状态吗
		/// </summary>
		private bool _isCreating { get; set; }
		/// <summary>
		/// 全部下标项
		/// </summary>
		public Label[] AllSelectItem;
		/// <summary>
		/// 配置已保存成功的回调方法
		/// </summary>
		public System.Action<CustConfigModel, CustConfigBrsModel> CustSaveSuccessCallBack;

		#endregion

		#region 生命周期

		public CustConfigForm()
		{
			// Also builds the sub-forms; the designer leaves only the product sub-form visible and
			// the previous button disabled, which matches step 0.
			this.InitializeComponent();
			this._isCreating = true;
			//添加下标
			this.AllSelectItem = new Label[] { this.lblSelectProduct, this.lblSelectDB, this.lblSelectBranch };
		}
		/// <summary>
		/// 设置窗体状态为仅查看状态
		/// </summary>
		/// <param name="cust"></param>
		/// <param name="custBr"></param>
		public void SetPageStatusIsSee(CustConfigModel cust, CustConfigBrsModel custBr)
		{
			//设置当前状态是正式状态
			this._isCreating = false;
			// Caches the same values the creating flow would have gathered, so that the later step
			// handlers can fill each sub-form from them.
			this._productCode = cust.ProductCode;
			this._productCodeExt = cust.ProductCodeExt;
			this._dbConnectStr = custBr.SqlConStr;
			this._custConfigInfo = cust;
			this._branchConfigInfo = custBr;
			//让页面跳到第1页
			this.lblSelectProduct_Click(null, null);
		}

		#endregion

		#region 事件处理程序

		/// <summary>
		/// 设置菜单选项_产品设置
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lblSelectProduct_Click(object sender, System.EventArgs e)
		{
			// In creating mode, this step is only entered by going back from the database step; in
			// view mode, it reloads the product sub-form from the stored models.
			if (this._isCreating)
			{
				// Only a neighbouring step may switch here. From 1: |1-0| = 1, so it proceeds.
				// From 0: |0-0| = 0 and from 2: |2-0| = 2, so both return.
				if (Math.Abs(_currSelectItemIndex - 0) != 1)
				{
					return;
				}
			}
			else
			{
				//判断是否需要提交，然后再进行保存数据
				if (!SetProductSelectInfo())
				{
					//失败则返回
					return;
				}
			}
			//设置下标
			this._currSelectItemIndex = 0;
			//设置下标选中形式
			this.SetCurrSelectItemStyle();
			//设置按钮状态
			this.btnFinish.Text = "取消";
			// The first step has no previous step.
			this.btnPre.Enabled = false;
			this.btnNext.Enabled = true;
		}

		private void lblSelectDB_Click(object sender, System.EventArgs e)
		{
			if (this._isCreating)
			{
				// Reached from 0 going forward or from 2 going back, but not by clicking the
				// current step again.
				if (Math.Abs(this._currSelectItemIndex - 1) != 1)
				{
					return;
				}
				// Runs even when coming back from step 2, so the product selection is read again
				// and passed on to the database sub-form.
				this.GetProductSelectInfo();
				// An empty code means no product has been chosen yet, so the wizard stays on the
				// product step.
				if (string.IsNullOrEmpty(this._productCode))
				{
					return;
				}
			}
			else
			{
				// In view mode, the database sub-form is filled from the cached connection string
				// instead of being read from.
				if (!this.SetDBConnectStr())
				{
					//失败则返回
					return;
				}
			}
			//设置下标
			this._currSelectItemIndex = 1;
			//设置下标选中形式
			this.SetCurrSelectItemStyle();
			//设置按钮状态
			this.btnFinish.Text = "取消";
			this.btnPre.Enabled = true;
			this.btnNext.Enabled = true;
		}

		private void lblSelectBranch_Click(object sender, System.EventArgs e)
		{
			if (this._isCreating)
			{
				// The branch step can only be reached from step 1, because |0-2| = 2 is rejected.
				if (Math.Abs(this._currSelectItemIndex - 2) != 1)
				{
					return;
				}
				// Both the cached string and the success flag must pass. A failed read leaves
				// _dbConnectStr at any earlier value, so the flag check is still needed.
				bool isGotDBConnectStr = this.GetDBConnectStr();
				if (string.IsNullOrEmpty(this._dbConnectStr))
				{
					return;
				}
				if (!isGotDBConnectStr)
				{
					return;
				}
				// Loads the branch sub-form for the new product and database before the step is
				// shown. If loading fails, the wizard stays on step 1.
				if (!this.SetBranchSelectInfoForCreating())
				{
					//失败则返回
					return;
				}
			}
			else
			{
				// In view mode, the branch sub-form is filled from the stored models.
				if (!this.SetBranchSelectInfo())
				{
					//失败则返回
					return;
				}
			}
			//设置下标
			this._currSelectItemIndex = 2;
			//设置下标选中形式
			this.SetCurrSelectItemStyle();
			//设置按钮状态
			if (this._isCreating)
			{
				// Only creating mode turns the finish button into Save. In view mode it stays as
				// Cancel, and SaveCurrConfig just closes the form.
				this.btnFinish.Text = "保存";
			}
			this.btnPre.Enabled = true;
			this.btnNext.Enabled = false;
		}

		/// <summary>
		/// 设置当前下标样式（背景色和相关子窗体的显示）
		/// </summary>
		private void SetCurrSelectItemStyle()
		{
			//设置背景色
			(this.AllSelectItem[this._currSelectItemIndex].Parent as PanelEx).Back = Color.FromArgb(185, 212, 245);
			//还原其它
			for (int i = 0; i < this.AllSelectItem.Length; i++)
			{
				// Every other step's PanelEx parent is cleared, so only one step is highlighted.
				// This relies on each label being placed directly in a PanelEx.
				if (i != this._currSelectItemIndex)
				{
					(this.AllSelectItem[i].Parent as PanelEx).Back = Color.Transparent;
				}
			}
			//设置子窗体的显示
			switch (this._currSelectItemIndex)
			{
				// Exactly one sub-form is visible at a time. Index 2, and any other value, shows
				// the branch sub-form.
				case 0:
					this.productSelectForm1.Visible = true;
					this.dbSelectForm1.Visible = false;
					this.branchSelectForm1.Visible = false;
					break;
				case 1:
					this.productSelectForm1.Visible = false;
					this.dbSelectForm1.Visible = true;
					this.branchSelectForm1.Visible = false;
					break;
				default:
					this.productSelectForm1.Visible = false;
					this.dbSelectForm1.Visible = false;
					this.branchSelectForm1.Visible = true;
					break;
			}
		}
		/// <summary>
		/// 按钮-【上一步】事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnPre_Click(object sender, System.EventArgs e)
		{
			// Going back goes through the same click handlers, so the adjacency check and data
			// loading also apply. Step 0 does nothing.
			switch (this._currSelectItemIndex)
			{
				case 1:
					this.lblSelectProduct_Click(null, null);
					break;
				case 2:
					this.lblSelectDB_Click(null, null);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// 按钮-【下一步】事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Going forward uses the step handlers, so leaving a step always checks its data
			// first. On step 2 it does nothing.
			switch (this._currSelectItemIndex)
			{
				case 0:
					this.lblSelectDB_Click(null, null);
					break;
				case 1:
					this.lblSelectBranch_Click(null, null);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// 按钮-【保存/取消】事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFinish_Click(object sender, System.EventArgs e)
		{
			// On the last step the button saves (or only closes in view mode). On any other step
			// it acts as Cancel.
			if (this._currSelectItemIndex == 2)
			{
				this.SaveCurrConfig();
			}
			else
			{
				this.Close();
			}
		}
		/// <summary>
		/// 将选择的结果赋值
		/// </summary>
		private void GetProductSelectInfo()
		{
			// The selection is expected as "code#ext". For example, "A#B" gives code "A" and ext
			// "B". Any parts after a second '#' are ignored.
			string result = this.productSelectForm1.GetProductSelectInfo();
			if (!string.IsNullOrWhiteSpace(result) && result.Contains("#"))
			{
				// The product is also passed to the database sub-form, so that step can build the
				// connection for that product.
				this._productCode = result.Split('#')[0];
				this._productCodeExt = result.Split('#')[1];
				this.dbSelectForm1.SetProductSelectResult(this._productCode, this._productCodeExt);
			}
			else
			{
				MessageBoxEx.Show(this, "请先选中一个产品");
			}
		}
		/// <summary>
		/// 获取数据库链接请求
		/// </summary>
		/// <returns></returns>
		private bool GetDBConnectStr()
		{
			// The database sub-form returns either the connection string or an error message to
			// show.
			ReturnModel<string> result = this.dbSelectForm1.GetDBConnectStr();
			if (result.Success)
			{
				this._dbConnectStr = result.Data;
				return true;
			}
			else
			{
				MessageBoxEx.Show(this, result.Message);
				return false;
			}
		}
		/// <summary>
		/// 窗口关闭事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClosing(CancelEventArgs e)
		{
			//是创建状态
			if (this._isCreating)
			{
				// Only creating mode asks before closing, because unsaved wizard input would be
				// lost. Choosing Cancel keeps the form open on its current step.
				if (MessageBoxEx.Show("配置信息将会丢失，是否关闭？", "提示", MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
				{
					//取消关闭，继续当前页
					e.Cancel = true;
				}
			}
		}

		#endregion
		/// <summary>
		/// 保存当前配置数据
		/// </summary>
		private void SaveCurrConfig()
		{
			//创建状态
			if (this._isCreating)
			{
				// The branch sub-form returns a merchant model whose CustConfigBrs list holds the
				// branch entries, and the first entry is used.
				var resultBranch = this.branchSelectForm1.GetCurrData();
				if (resultBranch.Success)
				{
					this._custConfigInfo = resultBranch.Data;
					// FirstOrDefault gives null for an empty list, which the next check catches.
					this._branchConfigInfo = resultBranch.Data.CustConfigBrs.FirstOrDefault();
				}
				else
				{
					MessageBoxEx.Show(this, resultBranch.Message);
					return;
				}
				// Both models are needed before the fields from the earlier steps can be merged
				// in.
				if (this._custConfigInfo == null || this._branchConfigInfo == null)
				{
					MessageBoxEx.Show(this, "商户配置数据异常");
					return;
				}
				//补充数据
				this._custConfigInfo.ProductCode = this._productCode;
				// The cached product and connection values from steps 0 and 1 are merged in here,
				// because the branch sub-form was loaded with them but does not return them.
				this._custConfigInfo.ProductCodeExt = this._productCodeExt;
				this._branchConfigInfo.SqlConStr = this._dbConnectStr;
				//执行保存
				bool bSuccess = CustConfigHelper.SetCustBranchInfo(this._custConfigInfo, this._branchConfigInfo);
				//为商户配置赋值customId
				this._branchConfigInfo.CustSet.CustId = this._custConfigInfo.CustId;
				// These ids are copied after the save call and whether or not it succeeded, so the
				// models passed to the callback carry them.
				this._branchConfigInfo.CustSet.BranchNo = this._branchConfigInfo.BranchNo;
				if (bSuccess)
				{
					//创建状态
					if (this._isCreating)
					{
						//保存成功，并调用回调方法
						if (this.CustSaveSuccessCallBack != null)
						{
							this.CustSaveSuccessCallBack(this._custConfigInfo, this._branchConfigInfo);
						}
					}
					//修改成非创建状态，防止二次保存
					this._isCreating = false;
					// _isCreating is cleared before Close, so OnClosing does not ask for
					// confirmation after a successful save.
					this.Close();
				}
				else
				{
					MessageBoxEx.Show(this, "保存远程服务器失败!");
				}
			}
			else
			{
				// In view mode, nothing is saved.
				this.Close();
			}
		}
		/// <summary>
		/// 设置商户产品信息
		/// </summary>
		/// <returns></returns>
		private bool SetProductSelectInfo()
		{
			// Fills the product sub-form from the stored models. A false result keeps the wizard
			// on its current step.
			return this.productSelectForm1.SetProductSelectInfo(this._custConfigInfo, this._branchConfigInfo);
		}

		private bool SetDBConnectStr()
		{
			// Database details are rebuilt from the cached connection string alone, with null
			// passed for the first argument.
			var dbInfo = CustConfigHelper.GetDBInfoByCustConfig(null, this._dbConnectStr);
			return this.dbSelectForm1.SetDBConnectStr(dbInfo);
		}
		/// <summary>
		/// 设置门店信息
		/// </summary>
		/// <returns></returns>
		private bool SetBranchSelectInfo()
		{
			// Empty product code and connection string are passed together with the existing
			// models, while the creating path below passes the opposite combination.
			return this.branchSelectForm1.LoadBranchData(string.Empty, string.Empty, this._custConfigInfo, this._branchConfigInfo);
		}
		private bool SetBranchSelectInfoForCreating()
		{
			// New-configuration load: the product code and connection string from the earlier
			// steps, with no existing models.
			return this.branchSelectForm1.LoadBranchData(this._productCode, this._dbConnectStr, null, null);
		}
		#region VS Code

		private System.Windows.Forms.Panel panel1;
		#region 子菜单区域


		private System.Windows.Forms.Label lblSelectBranch;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label lblSelectDB;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label lblSelectProduct;
		private System.Windows.Forms.PictureBox pictureBox1;

		#endregion
		private System.Windows.Forms.Panel panelContent;
		private System.Windows.Forms.Panel panelBtnArea;
		private Controls.ButtonEx.ButtonEx btnFinish;
		private Controls.ButtonEx.ButtonEx btnNext;
		private Controls.ButtonEx.ButtonEx btnPre;
		private BranchSelectForm branchSelectForm1;
		private DBSelectForm dbSelectForm1;
		private ProductSelectForm productSelectForm1;
		private PanelEx panelExBg1;
		private PanelEx panelExBg3;
		private PanelEx panelExBg2;
		#region 组件区域

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the designer component container when the form is disposed by code, and then
		/// lets the base form release its resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// Builds the layout: a left navigation column with three rounded PanelEx step entries (the
		/// first starts highlighted), a content panel holding the three sub-forms filling the same
		/// area, and a bottom bar with the previous, next and finish buttons wired to the handlers
		/// above.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelExBg1 = new Controls.PanelEx.PanelEx();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblSelectProduct = new System.Windows.Forms.Label();
			this.panelExBg3 = new Controls.PanelEx.PanelEx();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.lblSelectBranch = new System.Windows.Forms.Label();
			this.panelExBg2 = new Controls.PanelEx.PanelEx();
			this.lblSelectDB = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.panelContent = new System.Windows.Forms.Panel();
			this.productSelectForm1 = new Selrolio.Middleware.UI.ProductSelectForm();
			this.branchSelectForm1 = new Selrolio.Middleware.UI.BranchSelectForm();
			this.dbSelectForm1 = new Selrolio.Middleware.UI.DBSelectForm();
			this.panelBtnArea = new System.Windows.Forms.Panel();
			this.btnFinish = new Controls.ButtonEx.ButtonEx();
			this.btnNext = new Controls.ButtonEx.ButtonEx();
			this.btnPre = new Controls.ButtonEx.ButtonEx();
			this.panel1.SuspendLayout();
			this.panelExBg1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelExBg3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.panelExBg2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.panelContent.SuspendLayout();
			this.panelBtnArea.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.panelExBg1);
			this.panel1.Controls.Add(this.panelExBg3);
			this.panel1.Controls.Add(this.panelExBg2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(1, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(154, 478);
			this.panel1.TabIndex = 0;
			//
			// panelExBg1
			//
			this.panelExBg1.Back = System.Drawing.Color.FromArgb(185, 212, 245);
			this.panelExBg1.BackColor = System.Drawing.Color.Transparent;
			this.panelExBg1.Controls.Add(this.pictureBox1);
			this.panelExBg1.Controls.Add(this.lblSelectProduct);
			this.panelExBg1.Location = new System.Drawing.Point(24, 18);
			this.panelExBg1.MatrixRound = 20;
			this.panelExBg1.Name = "panelExBg1";
			this.panelExBg1.Size = new System.Drawing.Size(122, 31);
			this.panelExBg1.TabIndex = 7;
			//
			// pictureBox1
			//
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Selrolio.Middleware.Properties.Resources.Left_ChooseProduct;
			this.pictureBox1.Location = new System.Drawing.Point(12, 9);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(16, 16);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			//
			// lblSelectProduct
			//
			this.lblSelectProduct.BackColor = System.Drawing.Color.Transparent;
			this.lblSelectProduct.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblSelectProduct.Location = new System.Drawing.Point(34, 6);
			this.lblSelectProduct.Name = "lblSelectProduct";
			this.lblSelectProduct.Size = new System.Drawing.Size(82, 18);
			this.lblSelectProduct.TabIndex = 1;
			this.lblSelectProduct.Text = "选择产品";
			this.lblSelectProduct.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSelectProduct.Click += new System.EventHandler(this.lblSelectProduct_Click);
			//
			// panelExBg3
			//
			this.panelExBg3.Back = System.Drawing.Color.Transparent;
			this.panelExBg3.BackColor = System.Drawing.Color.Transparent;
			this.panelExBg3.Controls.Add(this.pictureBox3);
			this.panelExBg3.Controls.Add(this.lblSelectBranch);
			this.panelExBg3.Location = new System.Drawing.Point(24, 80);
			this.panelExBg3.MatrixRound = 20;
			this.panelExBg3.Name = "panelExBg3";
			this.panelExBg3.Size = new System.Drawing.Size(122, 31);
			this.panelExBg3.TabIndex = 9;
			//
			// pictureBox3
			//
			this.pictureBox3.Image = global::Selrolio.Middleware.Properties.Resources.Left_ShopInfoSet;
			this.pictureBox3.Location = new System.Drawing.Point(12, 6);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(14, 16);
			this.pictureBox3.TabIndex = 4;
			this.pictureBox3.TabStop = false;
			//
			// lblSelectBranch
			//
			this.lblSelectBranch.Location = new System.Drawing.Point(29, 6);
			this.lblSelectBranch.Name = "lblSelectBranch";
			this.lblSelectBranch.Size = new System.Drawing.Size(82, 18);
			this.lblSelectBranch.TabIndex = 5;
			this.lblSelectBranch.Text = "门店信息设置";
			this.lblSelectBranch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSelectBranch.Click += new System.EventHandler(this.lblSelectBranch_Click);
			//
			// panelExBg2
			//
			this.panelExBg2.Back = System.Drawing.Color.Transparent;
			this.panelExBg2.BackColor = System.Drawing.Color.Transparent;
			this.panelExBg2.Controls.Add(this.lblSelectDB);
			this.panelExBg2.Controls.Add(this.pictureBox2);
			this.panelExBg2.Location = new System.Drawing.Point(24, 48);
			this.panelExBg2.MatrixRound = 20;
			this.panelExBg2.Name = "panelExBg2";
			this.panelExBg2.Size = new System.Drawing.Size(122, 31);
			this.panelExBg2.TabIndex = 8;
			//
			// lblSelectDB
			//
			this.lblSelectDB.BackColor = System.Drawing.Color.Transparent;
			this.lblSelectDB.Location = new System.Drawing.Point(31, 7);
			this.lblSelectDB.Name = "lblSelectDB";
			this.lblSelectDB.Size = new System.Drawing.Size(82, 18);
			this.lblSelectDB.TabIndex = 3;
			this.lblSelectDB.Text = "数据库配置";
			this.lblSelectDB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSelectDB.Click += new System.EventHandler(this.lblSelectDB_Click);
			//
			// pictureBox2
			//
			this.pictureBox2.Image = global::Selrolio.Middleware.Properties.Resources.Left_DataBaseSet;
			this.pictureBox2.Location = new System.Drawing.Point(12, 7);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(14, 16);
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			//
			// panelContent
			//
			this.panelContent.Controls.Add(this.productSelectForm1);
			this.panelContent.Controls.Add(this.branchSelectForm1);
			this.panelContent.Controls.Add(this.dbSelectForm1);
			this.panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(155, 42);
			this.panelContent.Name = "panelContent";
			this.panelContent.Size = new System.Drawing.Size(617, 478);
			this.panelContent.TabIndex = 1;
			//
			// productSelectForm1
			//
			this.productSelectForm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.productSelectForm1.Location = new System.Drawing.Point(0, 0);
			this.productSelectForm1.Name = "productSelectForm1";
			this.productSelectForm1.Size = new System.Drawing.Size(617, 478);
			this.productSelectForm1.TabIndex = 2;
			//
			// branchSelectForm1
			//
			this.branchSelectForm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.branchSelectForm1.Location = new System.Drawing.Point(0, 0);
			this.branchSelectForm1.Name = "branchSelectForm1";
			this.branchSelectForm1.Size = new System.Drawing.Size(617, 478);
			this.branchSelectForm1.TabIndex = 1;
			this.branchSelectForm1.Visible = false;
			//
			// dbSelectForm1
			//
			this.dbSelectForm1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dbSelectForm1.Location = new System.Drawing.Point(0, 0);
			this.dbSelectForm1.Name = "dbSelectForm1";
			this.dbSelectForm1.Size = new System.Drawing.Size(617, 478);
			this.dbSelectForm1.TabIndex = 0;
			this.dbSelectForm1.Visible = false;
			//
			// panelBtnArea
			//
			this.panelBtnArea.Controls.Add(this.btnFinish);
			this.panelBtnArea.Controls.Add(this.btnNext);
			this.panelBtnArea.Controls.Add(this.btnPre);
			this.panelBtnArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBtnArea.Location = new System.Drawing.Point(155, 457);
			this.panelBtnArea.Name = "panelBtnArea";
			this.panelBtnArea.Size = new System.Drawing.Size(617, 63);
			this.panelBtnArea.TabIndex = 2;
			//
			// btnFinish
			//
			this.btnFinish.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
			this.btnFinish.ForeColor = System.Drawing.Color.White;
			this.btnFinish.Location = new System.Drawing.Point(504, 12);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Radius = 1;
			this.btnFinish.Size = new System.Drawing.Size(75, 23);
			this.btnFinish.TabIndex = 2;
			this.btnFinish.Text = "取消";
			this.btnFinish.UseVisualStyleBackColor = true;
			this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
			//
			// btnNext
			//
			this.btnNext.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
			this.btnNext.ForeColor = System.Drawing.Color.White;
			this.btnNext.Location = new System.Drawing.Point(394, 12);
			this.btnNext.Name = "btnNext";
			this.btnNext.Radius = 1;
			this.btnNext.Size = new System.Drawing.Size(75, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "下一步";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			//
			// btnPre
			//
			this.btnPre.BorderColor = System.Drawing.Color.FromArgb(51, 161, 224);
			this.btnPre.Enabled = false;
			this.btnPre.ForeColor = System.Drawing.Color.White;
			this.btnPre.Location = new System.Drawing.Point(285, 12);
			this.btnPre.Name = "btnPre";
			this.btnPre.Radius = 1;
			this.btnPre.Size = new System.Drawing.Size(75, 23);
			this.btnPre.TabIndex = 0;
			this.btnPre.Text = "上一步";
			this.btnPre.UseVisualStyleBackColor = true;
			this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
			//
			// CustConfigForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(773, 521);
			this.Controls.Add(this.panelBtnArea);
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.panel1);
			this.MinimizeBox = false;
			this.Name = "CustConfigForm";
			this.Text = "";
			this.panel1.ResumeLayout(false);
			this.panelExBg1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelExBg3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.panelExBg2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.panelContent.ResumeLayout(false);
			this.panelBtnArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
