using System;
using System.Drawing;
using System.Windows.Forms;
using Selrolio.Lib.Helper;
using Selrolio.Middleware.UI.Controls;
using Selrolio.Model.Api.Response;
using Selrolio.Model.Sys;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 管理员验权：账号密码与云端的商户管理员（api/base/manage/GetManageInfo1）一致时回调 ShowParentOperBtnCallBack
    /// </summary>
    public class AdminValidForm : BaseForm
    {
        private readonly int _custId;
        private readonly SysLogChannel _sysLogChannel;
        private readonly TextBox _txtUser;
        private readonly TextBox _txtPwd;

        public Action ShowParentOperBtnCallBack;

        public AdminValidForm(int custId, SysLogChannel sysLogChannel) : base("管理员验权")
        {
            _custId = custId;
            _sysLogChannel = sysLogChannel;
            ClientSize = new Size(320, 120);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.Add(new Label { Text = "管理员账号", Location = new Point(12, 18), AutoSize = true });
            _txtUser = new TextBox { Location = new Point(90, 14), Size = new Size(210, 21) };
            Controls.Add(new Label { Text = "密码", Location = new Point(12, 50), AutoSize = true });
            _txtPwd = new TextBox { Location = new Point(90, 46), Size = new Size(210, 21), UseSystemPasswordChar = true };
            var btnOk = new Button { Text = "验证", Location = new Point(225, 82), Size = new Size(75, 26) };
            btnOk.Click += BtnOk_Click;
            Controls.Add(_txtUser);
            Controls.Add(_txtPwd);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            var result = HttpHelper.PostHttp<KmmResult<manageinfo1>>(_sysLogChannel, AppConfigHelper._baseUrl + "/api/base/manage/GetManageInfo1", new { custId = _custId });
            if (!result.Item1 || result.Item2?.code != "0000" || result.Item2.data == null)
            {
                MessageBoxEx.Notice("获取管理员失败!");
                return;
            }
            if (result.Item2.data.UserNo == _txtUser.Text.Trim() && result.Item2.data.Password == _txtPwd.Text)
            {
                ShowParentOperBtnCallBack?.Invoke();
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            MessageBoxEx.Show(this, "账号或密码不正确");
        }
    }
}
