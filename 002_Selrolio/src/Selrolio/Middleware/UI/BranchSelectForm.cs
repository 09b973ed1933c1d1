/*
 * A WinForms user control that shows customer and branch fields, fills them from one of three
 * sources, and turns the edited fields back into a configuration model after validation.
 * LoadBranchData picks the source. It can use a saved configuration passed in, a web API lookup
 * keyed by a serial number from SysBI, or local configuration read by IniControls. IniControls may
 * open a token dialog whose callback fills the customer fields from a second API call. The serial
 * number kept in _serialNo is copied into the branch model by GetCurrData, so GetCurrData returns
 * whatever the last load stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selrolio.BI.Sys;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Api;
using Selrolio.Model.Erp;
using Selrolio.Model.Sys;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 门店设置界面
    /// </summary>
    public class BranchSelectForm : UserControl
    {
        /// <summary>
        /// 序列号
        /// </summary>
        private string _serialNo;

        /// <summary>
        /// Initializes a new instance of the <see cref="BranchSelectForm"/> class.
        /// </summary>
        public BranchSelectForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Loads the branch data.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="connStr">The connection string.</param>
        /// <param name="cust">The customer.</param>
        /// <param name="custBr">The customer branch.</param>
        /// <returns><c>true</c> if the data was loaded, <c>false</c> otherwise.</returns>
        public bool LoadBranchData(string productCode, string connStr, CustConfigModel cust, CustConfigBrsModel custBr)
        {
            // Failure paths (HTTP failure, API failure, any exception) show a message box and fall
            // through to return false. Only the three fill paths return true.
            try
            {
                //修改重绑定门店时，使用原来数据绑定
                if (cust != null && custBr != null)
                {
                    // Rebinding keeps the serial number already stored with the branch, so
                    // GetCurrData writes it back unchanged, and no network call is made.
                    _serialNo = custBr.SerialNo;
                    this.BindData(cust, custBr);
                    return true;
                }

                // Otherwise a serial number is obtained for this product and connection. It
                // becomes the API lookup key and is later copied into the branch model.
                _serialNo = SysBI.InsertUpdateSeriaNo(productCode, connStr, null);

                //请求WebApi
                string req = "{\"SerialNo\":\"" + _serialNo + "\"}";
                var reqResult = HttpHelper.PostHttp(null, AppConfigHelper._baseUrl + "/api/base/ClientSync/GetCustBranch", req);
                // Item1 is the success flag. On failure Item2 is shown to the user as the message
                // text; on success it is the response body.
                if (reqResult.Item1)
                {
                    var result = JsonHelper.ToJsonT<KmmResult<CustBranchInfo>>(reqResult.Item2);
                    if (result.IsOk)
                    {
                        // A successful response without data falls back to filling fields from
                        // local configuration, and the load still counts as successful.
                        if (result.data != null)
                        {
                            this.BindData(result.data);
                        }
                        else
                        {
                            // IniControls can return early when the token dialog is not confirmed,
                            // yet this method still returns true.
                            this.IniControls(productCode, connStr);
                        }

                        return true;
                    }
                    else
                    {
                        MessageBoxEx.Show(this, result.msg);
                    }
                }
                else
                {
                    MessageBoxEx.Show(this, reqResult.Item2);
                }
            }
            catch(Exception ex)
            {
                SysLogHelper.Error(null, ex);
                MessageBoxEx.Show(this, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Bind the data.
        /// </summary>
        /// <param name="cust">The customer.</param>
        /// <param name="custBr">The customer branch.</param>
        private void BindData(CustConfigModel cust, CustConfigBrsModel custBr)
        {
            // Fills every field from the saved configuration, then disables all twelve text boxes,
            // so the form is read-only apart from the exceptions below.
            this.txtValCustNo.Text = ConvertHelper.To<string>(cust.CustId);
            this.txtValToken.Text = cust.Token;
            this.txtValCustName.Text = cust.CustName;
            this.txtValOrganNo.Text = cust.OrganNo;
            this.txtValMobile.Text = cust.Mobile;
            this.txtValContacter.Text = cust.Contacter;

            this.txtValBranchNo.Text = custBr.BranchNo;
            this.txtValBranchType.Text = BranchType.ToBranchTypeName(custBr.BranchType);
            // Text shows the display name while Tag keeps the raw type code. GetCurrData reads
            // Tag, so the code survives the round trip.
            this.txtValBranchType.Tag = custBr.BranchType;
            this.txtValBranchName.Text = custBr.BranchName;
            this.txtValBrMobile.Text = custBr.Mobile;
            this.txtValBrAddr.Text = custBr.ShopAddress;
            this.txtValBrDesc.Text = custBr.BranchDescription;

            //Enabled
            this.txtValCustNo.Enabled = false;
            this.txtValToken.Enabled = false;
            this.txtValCustName.Enabled = false;
            this.txtValOrganNo.Enabled = false;
            this.txtValMobile.Enabled = false;
            this.txtValContacter.Enabled = false;
            this.txtValBranchNo.Enabled = false;
            this.txtValBranchType.Enabled = false;
            this.txtValBranchName.Enabled = false;
            this.txtValBrMobile.Enabled = false;
            this.txtValBrAddr.Enabled = false;
            this.txtValBrDesc.Enabled = false;

            // Shows the customer number and token row and moves panel2 to y=92, just below panel1
            // (y=64, height 27).
            this.panel1.Visible = true;
            this.panel2.Location = new Point(0, 92);

            // The placeholder name "未注册" re-enables the name box, because GetCurrData rejects that
            // value and the user must type a real one.
            if (this.txtValCustName.Text == "未注册")
            {
                this.txtValCustName.Enabled = true;
            }

            //门店类型-单店、总部 可编辑
            if (!BranchType.IsBranchTypeHQOrSingle(custBr.BranchType))
            {
                this.txtValCustName.Enabled = false;
                this.txtValMobile.Enabled = false;
                this.txtValContacter.Enabled = false;
            }
        }

        /// <summary>
        /// Bind the data.
        /// </summary>
        /// <param name="cust">The customer branch.</param>
        private void BindData(CustBranchInfo cust)
        {
            // Maps the API shapes: ContactPhone to mobile, Contact to contact person, BranchId to
            // branch number, BranchAddress to address. Only six identity fields are disabled, so
            // mobile, contact and branch details stay editable, unlike the saved-configuration
            // binding. A null CustInfo or BranchInfo throws NullReferenceException, which
            // LoadBranchData catches.
            this.txtValCustNo.Text = ConvertHelper.To<string>(cust.CustInfo.CustId);
            this.txtValToken.Text = cust.CustInfo.Token;
            this.txtValCustName.Text = cust.CustInfo.CustName;
            this.txtValOrganNo.Text = cust.CustInfo.OrganNo;
            this.txtValMobile.Text = cust.CustInfo.ContactPhone;
            this.txtValContacter.Text = cust.CustInfo.Contact;

            this.txtValBranchNo.Text = cust.BranchInfo.BranchId;
            this.txtValBranchType.Text = BranchType.ToBranchTypeName(cust.BranchInfo.BranchType);
            this.txtValBranchType.Tag = cust.BranchInfo.BranchType;
            this.txtValBranchName.Text = cust.BranchInfo.BranchName;
            this.txtValBrMobile.Text = cust.BranchInfo.ContactPhone;
            this.txtValBrAddr.Text = cust.BranchInfo.BranchAddress;
            this.txtValBrDesc.Text = cust.BranchInfo.BranchDescription;

            //Enabled
            this.txtValCustNo.Enabled = false;
            this.txtValToken.Enabled = false;
            this.txtValCustName.Enabled = false;
            this.txtValOrganNo.Enabled = false;
            this.txtValBranchNo.Enabled = false;
            this.txtValBranchType.Enabled = false;

            // Same layout as the saved-configuration binding: token row visible, panel2 below it.
            this.panel1.Visible = true;
            this.panel2.Location = new Point(0, 92);

            if (this.txtValCustName.Text == "未注册")
            {
                this.txtValCustName.Enabled = true;
            }

            //门店类型-单店、总部 可编辑
            if (!BranchType.IsBranchTypeHQOrSingle(cust.BranchInfo.BranchType))
            {
                this.txtValCustName.Enabled = false;
                this.txtValMobile.Enabled = false;
                this.txtValContacter.Enabled = false;
            }
        }

        /// <summary>
        /// Inis the controls.
        /// </summary>
        /// <param name="productCode">The product code.</param>
        /// <param name="connStr">The connection string.</param>
        private void IniControls(string productCode, string connStr)
        {
            // Reads the offline branch record, branch number and branch type from local
            // configuration through SysBI.
            var branch = SysBI.QueryOfflineBranchInfoByConfig(productCode, connStr);
            var brNo = SysBI.SelectBranchNoByConfig(productCode, connStr);
            var brType = SysBI.SelectBranchTypeByConfig(productCode, connStr);
         
            // Only identity fields are locked; contact and branch detail fields remain editable.
            this.txtValCustNo.Enabled = false;
            this.txtValToken.Enabled = false;
            this.txtValCustName.Enabled = false;
            this.txtValOrganNo.Enabled = false;
            this.txtValBranchNo.Enabled = false;
            this.txtValBranchType.Enabled = false;

            //门店类型-单店、总部
            if (BranchType.IsBranchTypeHQOrSingle(brType))
            {
                // Headquarters or single store: the token row is hidden and panel2 moves up into
                // its place at y=64. Name and organ number come from local configuration.
                this.panel1.Visible = false;
                this.panel2.Location = new Point(0, 64);
                this.txtValCustName.Text = SysBI.SelectCustName(productCode, connStr);
                this.txtValOrganNo.Text = SysBI.SelectOrganNo(productCode, connStr);
           }
            else
            {
                // Other types hide this control and ask for a customer number and token.
                // TokenSetCallBack fills the customer fields when the dialog invokes it.
                this.Visible = false;

                var frmTokenset = new TokenSetForm();
                frmTokenset.TokenSetCallBack += this.TokenSetCallBack;
                if (frmTokenset.ShowDialog() != DialogResult.OK)
                {
                    // Returning here skips the branch field assignments below, so those boxes keep
                    // their previous contents.
                    return;
                }
            }

            // An empty name or the placeholder enables the name box so the user can satisfy the
            // name checks in GetCurrData.
            if (string.IsNullOrWhiteSpace(this.txtValCustName.Text) || this.txtValCustName.Text == "未注册")
            {
                this.txtValCustName.Enabled = true;
            }

            // Null-conditional access lets a missing branch record leave these fields empty
            // instead of throwing.
            this.txtValBranchNo.Text = brNo?.Trim();
            this.txtValBranchType.Text = BranchType.ToBranchTypeName(brType);
            this.txtValBranchType.Tag = brType;
            this.txtValBranchName.Text = branch?.BranchName?.Trim();
            this.txtValBrMobile.Text = branch?.BranchTel;
            this.txtValBrAddr.Text = branch?.BranchAddres;
        }

        /// <summary>
        /// Tokens the set callback.
        /// </summary>
        /// <param name="custId">The customer identifier.</param>
        /// <param name="token">The token.</param>
        /// <returns><c>true</c> if the customer was found, <c>false</c> otherwise.</returns>
        private bool TokenSetCallBack(string custId, string token)
        {
            // Returns true only when the HTTP call succeeds, the API reports success and data is
            // present. Then the six customer fields are overwritten. Any other outcome returns
            // false with the fields untouched, and unlike LoadBranchData an HTTP failure shows no
            // message here.
            string req = "{\"CustId\":\"" + custId + "\",\"Token\":\"" + token + "\"}";
            var reqResult = HttpHelper.PostHttp(null, AppConfigHelper._baseUrl + "/api/base/ClientSync/GetCustInfo", req);
            if (reqResult.Item1)
            {
                var result = JsonHelper.ToJsonT<KmmResult<CustInfo>>(reqResult.Item2);
                if (result.IsOk && result.data != null)
                {
                    this.txtValCustNo.Text = ConvertHelper.To<string>(result.data.CustId);
                    this.txtValToken.Text = result.data.Token;
                    this.txtValCustName.Text = result.data.CustName;
                    this.txtValOrganNo.Text = result.data.OrganNo;
                    this.txtValMobile.Text= result.data.ContactPhone;
                    this.txtValContacter.Text = result.data.Contact;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the curr data.
        /// </summary>
        /// <returns>ReturnModel&lt;CustConfigModel&gt;.</returns>
        public ReturnModel<CustConfigModel> GetCurrData()
        {
            // Builds a CustConfigModel holding exactly one branch, then runs the checks in a fixed
            // order. It returns the first failure with code "-29", or success wrapping the model.
            var brModel = new ReturnModel<CustConfigModel>();
            var cModel = new CustConfigModel();
            var custId = this.txtValCustNo.Text.Trim();
            // A blank customer number becomes 0, which marks manual registration below.
            // Non-numeric text makes Convert.ToInt32 throw FormatException, which is not caught
            // here.
            cModel.CustId = string.IsNullOrWhiteSpace(custId) ? 0 : Convert.ToInt32(custId);
            cModel.Token = this.txtValToken.Text;
            cModel.CustName = this.txtValCustName.Text?.Trim();
            cModel.OrganNo = this.txtValOrganNo.Text?.Trim();
            cModel.Mobile = this.txtValMobile.Text;
            cModel.Contacter = this.txtValContacter.Text;

            var cbrModel = new CustConfigBrsModel()
            {
                BranchNo = this.txtValBranchNo.Text.Trim(),
                BranchType = ConvertHelper.To<string>(this.txtValBranchType.Tag),
                BranchName = this.txtValBranchName.Text,
                Mobile = this.txtValBrMobile.Text,
                ShopAddress = this.txtValBrAddr.Text,
                BranchDescription = this.txtValBrDesc.Text,
                SerialNo = this._serialNo
            };

            cModel.CustConfigBrs = new List<CustConfigBrsModel>() { cbrModel };

            //门店都是必填
            if (string.IsNullOrWhiteSpace(cModel.CustName))
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "客户名称不能为空!", null);
            }
            else if (cModel.CustName == "未注册")
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "客户名称不能为未注册!", null);
            }
            else if (cModel.CustName.Contains("'"))
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "客户名称存在特殊的 “ ' ”符号!", null);
            }

            // The phone check applies only when CustId is 0 or negative; customers with a positive
            // ID skip it.
            if (cModel.CustId <= 0) //手工注册添加
            {
                // The pattern needs one or more leading 1s followed by exactly ten digits.
                // "13800138000" matches as "1" plus ten digits, while the ten-character
                // "1380013800" fails.
                if (string.IsNullOrWhiteSpace(cModel.Mobile) || !System.Text.RegularExpressions.Regex.IsMatch(cModel.Mobile, "^[1]+\\d{10}$"))
                {
                    return CommonDealReturnModel.Fail(brModel, "-29", "客户-联系电话格式不正确!", null);
                }
            }

            // The branch name is required and must have no apostrophe. The type is required and is
            // taken from the Tag string, not the displayed name.
            if (string.IsNullOrWhiteSpace(cbrModel.BranchName))
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "门店名称不能为空!", null);
            }
            else if (cbrModel.BranchName.Contains("'"))
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "门店名称存在特殊的 “ ' ”符号!", null);
            }
            if (string.IsNullOrWhiteSpace(cbrModel.BranchType))
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "门店类型不能为空!", null);
            }
            // The address is optional: a null address yields false through ?? and passes, but any
            // apostrophe fails.
            if (cbrModel.ShopAddress?.Contains("'")??false)
            {
                return CommonDealReturnModel.Fail(brModel, "-29", "门店地址存在特殊的 “ ' ”符号!", null);
            }

            // Success carries the assembled model back to the caller with message "成功".
            return CommonDealReturnModel.Success(brModel, cModel, null, 0, "成功");
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only when called from Dispose, not from
            // the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblKeyTitle = new Label();
            this.lblLine = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblKeyCustNo = new Label();
            this.lblKeyToken = new Label();
            this.txtValCustNo = new TextBox();
            this.txtValToken = new TextBox();
            this.txtValOrganNo = new TextBox();
            this.txtValCustName = new TextBox();
            this.lblKeyOrganNo = new Label();
            this.lblKeyCustName = new Label();
            this.txtValMobile = new TextBox();
            this.txtValContacter = new TextBox();
            this.lblKeyMobile = new Label();
            this.lblKeyContacter = new Label();
            this.txtValBranchType = new TextBox();
            this.txtValBranchNo = new TextBox();
            this.lblKeyBranchType = new Label();
            this.lblKeyBranchNo = new Label();
            this.txtValBrMobile = new TextBox();
            this.txtValBranchName = new TextBox();
            this.lblKeyBrMobile = new Label();
            this.lblKeyBranchName = new Label();
            this.txtValBrDesc = new TextBox();
            this.txtValBrAddr = new TextBox();
            this.lblKeyBrDesc = new Label();
            this.lblKeyBrAddr = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.lblRedFlag1 = new Label();
            this.lblRedFlag2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblKeyTitle
            // 
            this.lblKeyTitle.AutoSize = true;
            this.lblKeyTitle.Font = new Font("宋体", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblKeyTitle.ForeColor = Color.FromArgb(78, 112, 176);
            this.lblKeyTitle.Location = new Point(14, 30);
            this.lblKeyTitle.Name = "lblKeyTitle";
            this.lblKeyTitle.Size = new Size(161, 22);
            this.lblKeyTitle.TabIndex = 6;
            this.lblKeyTitle.Text = "3.1、客户信息";
            // 
            // lblLine
            // 
            this.lblLine.BorderStyle = BorderStyle.Fixed3D;
            this.lblLine.Location = new Point(14, 59);
            this.lblLine.Name = "lblLine";
            this.lblLine.Size = new Size(584, 2);
            this.lblLine.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Location = new Point(16, 207);
            this.label1.Name = "label1";
            this.label1.Size = new Size(584, 2);
            this.label1.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.FromArgb(78, 112, 176);
            this.label2.Location = new Point(16, 178);
            this.label2.Name = "label2";
            this.label2.Size = new Size(207, 22);
            this.label2.TabIndex = 8;
            this.label2.Text = "3.2、门店信息设置";
            // 
            // lblKeyCustNo
            // 
            this.lblKeyCustNo.AutoSize = true;
            this.lblKeyCustNo.Location = new Point(41, 7);
            this.lblKeyCustNo.Name = "lblKeyCustNo";
            this.lblKeyCustNo.Size = new Size(53, 12);
            this.lblKeyCustNo.TabIndex = 10;
            this.lblKeyCustNo.Text = "客户编码";
            // 
            // lblKeyToken
            // 
            this.lblKeyToken.AutoSize = true;
            this.lblKeyToken.Location = new Point(311, 7);
            this.lblKeyToken.Name = "lblKeyToken";
            this.lblKeyToken.Size = new Size(35, 12);
            this.lblKeyToken.TabIndex = 11;
            this.lblKeyToken.Text = "Token";
            // 
            // txtValCustNo
            // 
            this.txtValCustNo.Location = new Point(108, 3);
            this.txtValCustNo.Name = "txtValCustNo";
            this.txtValCustNo.Size = new Size(155, 21);
            this.txtValCustNo.TabIndex = 12;
            // 
            // txtValToken
            // 
            this.txtValToken.Location = new Point(379, 3);
            this.txtValToken.Name = "txtValToken";
            this.txtValToken.Size = new Size(155, 21);
            this.txtValToken.TabIndex = 13;
            // 
            // txtValOrganNo
            // 
            this.txtValOrganNo.Location = new Point(379, 9);
            this.txtValOrganNo.Name = "txtValOrganNo";
            this.txtValOrganNo.Size = new Size(155, 21);
            this.txtValOrganNo.TabIndex = 17;
            // 
            // txtValCustName
            // 
            this.txtValCustName.Location = new Point(108, 9);
            this.txtValCustName.Name = "txtValCustName";
            this.txtValCustName.Size = new Size(155, 21);
            this.txtValCustName.TabIndex = 16;
            // 
            // lblKeyOrganNo
            // 
            this.lblKeyOrganNo.AutoSize = true;
            this.lblKeyOrganNo.Location = new Point(311, 13);
            this.lblKeyOrganNo.Name = "lblKeyOrganNo";
            this.lblKeyOrganNo.Size = new Size(41, 12);
            this.lblKeyOrganNo.TabIndex = 15;
            this.lblKeyOrganNo.Text = "经销商";
            // 
            // lblKeyCustName
            // 
            this.lblKeyCustName.AutoSize = true;
            this.lblKeyCustName.Location = new Point(41, 12);
            this.lblKeyCustName.Name = "lblKeyCustName";
            this.lblKeyCustName.Size = new Size(53, 12);
            this.lblKeyCustName.TabIndex = 14;
            this.lblKeyCustName.Text = "客户名称";
            // 
            // txtValMobile
            // 
            this.txtValMobile.Location = new Point(379, 43);
            this.txtValMobile.Name = "txtValMobile";
            this.txtValMobile.Size = new Size(155, 21);
            this.txtValMobile.TabIndex = 21;
            // 
            // txtValContacter
            // 
            this.txtValContacter.Location = new Point(108, 43);
            this.txtValContacter.Name = "txtValContacter";
            this.txtValContacter.Size = new Size(155, 21);
            this.txtValContacter.TabIndex = 20;
            // 
            // lblKeyMobile
            // 
            this.lblKeyMobile.AutoSize = true;
            this.lblKeyMobile.Location = new Point(311, 47);
            this.lblKeyMobile.Name = "lblKeyMobile";
            this.lblKeyMobile.Size = new Size(53, 12);
            this.lblKeyMobile.TabIndex = 19;
            this.lblKeyMobile.Text = "联系电话";
            // 
            // lblKeyContacter
            // 
            this.lblKeyContacter.AutoSize = true;
            this.lblKeyContacter.Location = new Point(41, 45);
            this.lblKeyContacter.Name = "lblKeyContacter";
            this.lblKeyContacter.Size = new Size(41, 12);
            this.lblKeyContacter.TabIndex = 18;
            this.lblKeyContacter.Text = "联系人";
            // 
            // txtValBranchType
            // 
            this.txtValBranchType.Location = new Point(382, 214);
            this.txtValBranchType.Name = "txtValBranchType";
            this.txtValBranchType.Size = new Size(152, 21);
            this.txtValBranchType.TabIndex = 25;
            // 
            // txtValBranchNo
            // 
            this.txtValBranchNo.Location = new Point(112, 214);
            this.txtValBranchNo.Name = "txtValBranchNo";
            this.txtValBranchNo.Size = new Size(151, 21);
            this.txtValBranchNo.TabIndex = 24;
            // 
            // lblKeyBranchType
            // 
            this.lblKeyBranchType.AutoSize = true;
            this.lblKeyBranchType.Location = new Point(311, 217);
            this.lblKeyBranchType.Name = "lblKeyBranchType";
            this.lblKeyBranchType.Size = new Size(65, 12);
            this.lblKeyBranchType.TabIndex = 23;
            this.lblKeyBranchType.Text = "门店类型：";
            // 
            // lblKeyBranchNo
            // 
            this.lblKeyBranchNo.AutoSize = true;
            this.lblKeyBranchNo.Location = new Point(41, 217);
            this.lblKeyBranchNo.Name = "lblKeyBranchNo";
            this.lblKeyBranchNo.Size = new Size(65, 12);
            this.lblKeyBranchNo.TabIndex = 22;
            this.lblKeyBranchNo.Text = "门店编码：";
            // 
            // txtValBrMobile
            // 
            this.txtValBrMobile.Location = new Point(382, 251);
            this.txtValBrMobile.Name = "txtValBrMobile";
            this.txtValBrMobile.Size = new Size(152, 21);
            this.txtValBrMobile.TabIndex = 29;
            // 
            // txtValBranchName
            // 
            this.txtValBranchName.Location = new Point(112, 251);
            this.txtValBranchName.Name = "txtValBranchName";
            this.txtValBranchName.Size = new Size(151, 21);
            this.txtValBranchName.TabIndex = 28;
            // 
            // lblKeyBrMobile
            // 
            this.lblKeyBrMobile.AutoSize = true;
            this.lblKeyBrMobile.Location = new Point(311, 254);
            this.lblKeyBrMobile.Name = "lblKeyBrMobile";
            this.lblKeyBrMobile.Size = new Size(65, 12);
            this.lblKeyBrMobile.TabIndex = 27;
            this.lblKeyBrMobile.Text = "门店电话：";
            // 
            // lblKeyBranchName
            // 
            this.lblKeyBranchName.AutoSize = true;
            this.lblKeyBranchName.Location = new Point(41, 254);
            this.lblKeyBranchName.Name = "lblKeyBranchName";
            this.lblKeyBranchName.Size = new Size(65, 12);
            this.lblKeyBranchName.TabIndex = 26;
            this.lblKeyBranchName.Text = "门店名称：";
            // 
            // txtValBrDesc
            // 
            this.txtValBrDesc.Location = new Point(112, 323);
            this.txtValBrDesc.Multiline = true;
            this.txtValBrDesc.Name = "txtValBrDesc";
            this.txtValBrDesc.Size = new Size(422, 48);
            this.txtValBrDesc.TabIndex = 33;
            // 
            // txtValBrAddr
            // 
            this.txtValBrAddr.Location = new Point(112, 284);
            this.txtValBrAddr.Name = "txtValBrAddr";
            this.txtValBrAddr.Size = new Size(422, 21);
            this.txtValBrAddr.TabIndex = 32;
            // 
            // lblKeyBrDesc
            // 
            this.lblKeyBrDesc.AutoSize = true;
            this.lblKeyBrDesc.Location = new Point(41, 326);
            this.lblKeyBrDesc.Name = "lblKeyBrDesc";
            this.lblKeyBrDesc.Size = new Size(65, 12);
            this.lblKeyBrDesc.TabIndex = 31;
            this.lblKeyBrDesc.Text = "门店描述：";
            // 
            // lblKeyBrAddr
            // 
            this.lblKeyBrAddr.AutoSize = true;
            this.lblKeyBrAddr.Location = new Point(41, 287);
            this.lblKeyBrAddr.Name = "lblKeyBrAddr";
            this.lblKeyBrAddr.Size = new Size(65, 12);
            this.lblKeyBrAddr.TabIndex = 30;
            this.lblKeyBrAddr.Text = "门店地址：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtValCustNo);
            this.panel1.Controls.Add(this.lblKeyCustNo);
            this.panel1.Controls.Add(this.lblKeyToken);
            this.panel1.Controls.Add(this.txtValToken);
            this.panel1.Location = new Point(0, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(617, 27);
            this.panel1.TabIndex = 34;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lblRedFlag1);
            this.panel2.Controls.Add(this.lblKeyMobile);
            this.panel2.Controls.Add(this.lblKeyCustName);
            this.panel2.Controls.Add(this.lblKeyOrganNo);
            this.panel2.Controls.Add(this.txtValCustName);
            this.panel2.Controls.Add(this.txtValOrganNo);
            this.panel2.Controls.Add(this.lblKeyContacter);
            this.panel2.Controls.Add(this.txtValContacter);
            this.panel2.Controls.Add(this.txtValMobile);
            this.panel2.Location = new Point(0, 92);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(617, 83);
            this.panel2.TabIndex = 35;
            // 
            // lblRedFlag1
            // 
            this.lblRedFlag1.AutoSize = true;
            this.lblRedFlag1.ForeColor = Color.Red;
            this.lblRedFlag1.Location = new Point(31, 8);
            this.lblRedFlag1.Name = "lblRedFlag1";
            this.lblRedFlag1.Size = new Size(11, 12);
            this.lblRedFlag1.TabIndex = 22;
            this.lblRedFlag1.Text = "*";
            // 
            // lblRedFlag2
            // 
            this.lblRedFlag2.AutoSize = true;
            this.lblRedFlag2.ForeColor = Color.Red;
            this.lblRedFlag2.Location = new Point(32, 251);
            this.lblRedFlag2.Name = "lblRedFlag2";
            this.lblRedFlag2.Size = new Size(11, 12);
            this.lblRedFlag2.TabIndex = 36;
            this.lblRedFlag2.Text = "*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Red;
            this.label3.Location = new Point(301, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(11, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "*";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(313, 70);
            this.label4.Name = "label4";
            this.label4.Size = new Size(185, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "（建议使用微信绑定的手机号码）";
            // 
            // BranchSelectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblRedFlag2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtValBrDesc);
            this.Controls.Add(this.txtValBrAddr);
            this.Controls.Add(this.lblKeyBrDesc);
            this.Controls.Add(this.lblKeyBrAddr);
            this.Controls.Add(this.txtValBrMobile);
            this.Controls.Add(this.txtValBranchName);
            this.Controls.Add(this.lblKeyBrMobile);
            this.Controls.Add(this.lblKeyBranchName);
            this.Controls.Add(this.txtValBranchType);
            this.Controls.Add(this.txtValBranchNo);
            this.Controls.Add(this.lblKeyBranchType);
            this.Controls.Add(this.lblKeyBranchNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.lblKeyTitle);
            this.Name = "BranchSelectForm";
            this.Size = new Size(617, 478);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblKeyTitle;
        private Label lblLine;
        private Label label1;
        private Label label2;
        private Label lblKeyCustNo;
        private Label lblKeyToken;
        private TextBox txtValCustNo;
        private TextBox txtValToken;
        private TextBox txtValOrganNo;
        private TextBox txtValCustName;
        private Label lblKeyOrganNo;
        private Label lblKeyCustName;
        private TextBox txtValMobile;
        private TextBox txtValContacter;
        private Label lblKeyMobile;
        private Label lblKeyContacter;
        private TextBox txtValBranchType;
        private TextBox txtValBranchNo;
        private Label lblKeyBranchType;
        private Label lblKeyBranchNo;
        private TextBox txtValBrMobile;
        private TextBox txtValBranchName;
        private Label lblKeyBrMobile;
        private Label lblKeyBranchName;
        private TextBox txtValBrDesc;
        private TextBox txtValBrAddr;
        private Label lblKeyBrDesc;
        private Label lblKeyBrAddr;
        /// <summary>
        /// panel1 holds the customer number and token row; panel2 holds name, organ number, contact
        /// and mobile. The load paths toggle panel1 and move panel2 between y=64 and y=92.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private Label lblRedFlag1;
        private Label lblRedFlag2;
        private Label label4;
        private Label label3;
    }
}
