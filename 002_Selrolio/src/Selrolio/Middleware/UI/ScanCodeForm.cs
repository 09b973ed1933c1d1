/*
 * Shows a QR image for scanning in a fixed 320 by 320 window whose only control is a picture box
 * that zooms the image to fit; SetImg replaces the shown image.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI
{
    /// <summary>
    /// 显示二维码供手机扫码
    /// </summary>
    public class ScanCodeForm : BaseForm
    {
        private readonly PictureBox _picQr;

        public ScanCodeForm() : base("请使用微信扫码绑定管理员")
        {
            ClientSize = new Size(320, 320);
            MaximizeBox = false;
            MinimizeBox = false;
            _picQr = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(_picQr);
        }

        public void SetImg(Image img)
        {
            _picQr.Image = img;
        }
    }
}
