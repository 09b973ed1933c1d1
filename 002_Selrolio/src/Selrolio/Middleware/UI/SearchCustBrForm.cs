/*
 * Asks for a merchant number or name and hands the trimmed text to ConfirmCallBack, which does the
 * search. The form closes with OK only when the callback returns true; blank input, or a false or
 * missing callback, keeps it open with a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Middleware.UI.Controls;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 查找商户：ConfirmCallBack 返回 true 时关闭，否则提示没有找到
    /// </summary>
    public class SearchCustBrForm : BaseForm
    {
        private readonly TextBox _txtInput;

        /// <summary>
        /// Returns whether a merchant matched; when no callback is set, every search reports not
        /// found.
        /// </summary>
        public Func<string, bool> ConfirmCallBack;

        public SearchCustBrForm() : base("查找商户")
        {
            ClientSize = new Size(320, 90);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var lbl = new Label { Text = "商户号/名称", Location = new Point(12, 18), AutoSize = true };
            _txtInput = new TextBox { Location = new Point(90, 14), Size = new Size(210, 21) };
            var btnOk = new Button { Text = "查找", Location = new Point(225, 50), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            Controls.Add(lbl);
            Controls.Add(_txtInput);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Trimming makes input of only spaces count as empty.
            var input = _txtInput.Text.Trim();
            if (string.IsNullOrEmpty(input))
            {
                MessageBoxEx.Show(this, "请输入商户号或名称");
                return;
            }
            if (ConfirmCallBack != null && ConfirmCallBack(input))
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBoxEx.Show(this, "没有找到该商户");
        }
    }
}
