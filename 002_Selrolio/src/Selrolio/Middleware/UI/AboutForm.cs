using System.Drawing;
using System.Windows.Forms;
using Selrolio.Lib.Helper;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 关于：程序版本与助手标识
    /// </summary>
    public class AboutForm : BaseForm
    {
        public AboutForm() : base("关于")
        {
            ClientSize = new Size(360, 150);
            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            var lbl = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = "星河-云商通讯助手\r\n\r\n版本：v" + AppConfigHelper.GetVersionInstrance() + "\r\n助手标识：" + CustConfigHelper.Rolled,
            };
            var btn = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Height = 30 };
            Controls.Add(lbl);
            Controls.Add(btn);
            AcceptButton = btn;
        }
    }
}
