using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Sys;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 绑定并授权经销商：把输入的经销商编号授权给商户（api/base/ClientSync/UpdateCustOrganStatus）
    /// </summary>
    public class BindOrganForm : BaseForm
    {
        private readonly SysLogChannel _sysLogChannel;
        private readonly TextBox _txtOrganNo;

        public Action ConfirmCallBack;

        public BindOrganForm(SysLogChannel sysLogChannel) : base("绑定经销商授权")
        {
            _sysLogChannel = sysLogChannel;
            ClientSize = new Size(320, 90);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "经销商编号", Location = new Point(12, 18), AutoSize = true });
            _txtOrganNo = new TextBox { Location = new Point(90, 14), Size = new Size(210, 21) };
            var btnOk = new Button { Text = "授权", Location = new Point(225, 50), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            Controls.Add(_txtOrganNo);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var organNo = _txtOrganNo.Text.Trim();
            if (string.IsNullOrEmpty(organNo))
            {
                MessageBoxEx.Show(this, "请输入经销商编号");
                return;
            }
            var para = new { custId = _sysLogChannel.custId, organNo = organNo, organName = "", organStatus = 1 };
            var result = HttpHelper.PostHttp<KmmResult<bool>>(_sysLogChannel, AppConfigHelper._baseUrl + "/api/base/ClientSync/UpdateCustOrganStatus", para);
            if (result.Item1 && result.Item2?.code == "0000" && result.Item2.data)
            {
                ConfirmCallBack?.Invoke();
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBoxEx.Notice("授权经销商失败：" + (result.Item2?.msg ?? "服务连接失败"));
        }
    }
}
