/*
 * Collects a merchant number, token and store number, and checks the merchant number and token
 * against the cloud GetCustInfo endpoint. On success it closes with OK and passes the merchant
 * number and store number to RetrieveSuccessCallBack; the store number is never sent to the cloud.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Api;
using Selrolio.Model.Sys;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 找回商户：输入商户号、Token 和门店编号，云端验证（api/base/ClientSync/GetCustInfo）通过后回调
    /// </summary>
    public class RetrieveCustForm : BaseForm
    {
        private readonly TextBox _txtCustId;
        private readonly TextBox _txtToken;
        private readonly TextBox _txtBranchNo;
        private string _productCode;
        private string _productCodeExt;
        private string _sqlCon;

        /// <summary>
        /// Invoked with the parsed merchant number and the trimmed store number; when it is null,
        /// success only closes the form.
        /// </summary>
        public Action<int, string> RetrieveSuccessCallBack;

        public RetrieveCustForm() : base("找回商户")
        {
            ClientSize = new Size(320, 150);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "商户号", Location = new Point(12, 18), AutoSize = true });
            _txtCustId = new TextBox { Location = new Point(80, 14), Size = new Size(220, 21) };
            Controls.Add(new Label { Text = "Token", Location = new Point(12, 50), AutoSize = true });
            _txtToken = new TextBox { Location = new Point(80, 46), Size = new Size(220, 21) };
            Controls.Add(new Label { Text = "门店编号", Location = new Point(12, 82), AutoSize = true });
            _txtBranchNo = new TextBox { Location = new Point(80, 78), Size = new Size(220, 21) };
            var btnOk = new Button { Text = "找回", Location = new Point(225, 112), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            Controls.Add(_txtCustId);
            Controls.Add(_txtToken);
            Controls.Add(_txtBranchNo);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        public void SetProductSelectResult(string productCode, string productCodeExt, string sqlCon)
        {
            _productCode = productCode;
            _productCodeExt = productCodeExt;
            _sqlCon = sqlCon;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            int custId;
            var br = _txtBranchNo.Text.Trim();
            // The merchant number must parse as an int, e.g. " 1024 " passes as 1024 while "A1"
            // fails; the token and store number must be non-blank after trimming.
            if (!int.TryParse(_txtCustId.Text.Trim(), out custId) || string.IsNullOrEmpty(_txtToken.Text.Trim()) || string.IsNullOrEmpty(br))
            {
                MessageBoxEx.Show(this, "请输入商户号、Token和门店编号");
                return;
            }
            // The merchant number is sent as a string.
            var req = JsonHelper.ToJsonStr(new { CustId = custId.ToString(), Token = _txtToken.Text.Trim() });
            var reqResult = HttpHelper.PostHttp(null, AppConfigHelper._baseUrl + "/api/base/ClientSync/GetCustInfo", req);
            // Item1 false means the HTTP call failed, and Item2 holds the message shown; on
            // success Item2 is the response body.
            if (!reqResult.Item1)
            {
                MessageBoxEx.Show(this, reqResult.Item2);
                return;
            }
            var result = JsonHelper.ToJsonT<KmmResult<CustInfo>>(reqResult.Item2);
            // A failed parse, a code other than "0000" or missing data all count as a wrong
            // merchant number or token.
            if (result == null || !result.IsOk || result.data == null)
            {
                MessageBoxEx.Show(this, "商户号或Token不正确");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
            // The callback runs only after the form is closed.
            RetrieveSuccessCallBack?.Invoke(custId, br);
        }
    }
}
