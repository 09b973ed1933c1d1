/*
 * Collects a customer code and token for a chain store and passes both, trimmed, to
 * TokenSetCallBack, which does the check. The form closes with OK only when the callback returns
 * true; otherwise it stays open so the user can correct the input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Middleware.UI.Controls;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 连锁门店输入客户编码和 Token；TokenSetCallBack 返回 true（云端找到客户）时以 OK 关闭
    /// </summary>
    public class TokenSetForm : BaseForm
    {
        private readonly TextBox _txtCustId;
        private readonly TextBox _txtToken;

        /// <summary>
        /// Receives the customer code, then the token, and returns true when the pair is accepted;
        /// when it is unset, every attempt shows the incorrect-input message.
        /// </summary>
        public Func<string, string, bool> TokenSetCallBack;

        public TokenSetForm() : base("请输入客户编码和Token")
        {
            ClientSize = new Size(320, 120);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "客户编码", Location = new Point(12, 18), AutoSize = true });
            _txtCustId = new TextBox { Location = new Point(80, 14), Size = new Size(220, 21) };
            Controls.Add(new Label { Text = "Token", Location = new Point(12, 50), AutoSize = true });
            _txtToken = new TextBox { Location = new Point(80, 46), Size = new Size(220, 21) };
            var btnOk = new Button { Text = "确定", Location = new Point(225, 82), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            Controls.Add(_txtCustId);
            Controls.Add(_txtToken);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var custId = _txtCustId.Text.Trim();
            var token = _txtToken.Text.Trim();
            // Both fields must be non-blank after trimming, so a token of only spaces is refused
            // here before the callback runs.
            if (string.IsNullOrEmpty(custId) || string.IsNullOrEmpty(token))
            {
                MessageBoxEx.Show(this, "请输入客户编码和Token");
                return;
            }
            if (TokenSetCallBack != null && TokenSetCallBack(custId, token))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBoxEx.Show(this, "客户编码或Token不正确");
        }
    }
}
