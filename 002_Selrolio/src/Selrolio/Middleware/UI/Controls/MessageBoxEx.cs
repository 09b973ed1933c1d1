/*
 * Replaces the standard message box with a skinned modal dialog. The designer part lays it out as
 * a centred message label above a bottom strip holding OK and Cancel buttons. Every static Notice,
 * Show and ShowAutoClose overload builds the form through one of two factory methods, then calls
 * ShowDialog and returns its result. The factories set caption, text, owner, close box and
 * topmost, and turn buttons on or off. Clicking a button sets DialogResult, which closes the
 * dialog and becomes the return value. ShowAutoClose also starts a one-second timer that counts
 * down on the Cancel button and then cancels the dialog itself.
 */
using System;
using System.Windows.Forms;
using Selrolio.Middleware.UI.Controls.FormEx;
using Selrolio.Middleware.UI.Controls.ButtonEx;

namespace Selrolio.Middleware.UI.Controls
{
    public partial class MessageBoxEx : BaseForm
    {

        /// <summary>
        /// Countdown start for ShowAutoClose, in seconds; timer1_Tick lowers it once per one-second
        /// tick.
        /// </summary>
        private int Second = 20;
        public MessageBoxEx()
		{
			InitializeComponent();
		}

        #region 重写封装

        /// <summary>
        /// 通知
        /// </summary>
        /// <param name="text">通知消息</param>
        public static DialogResult Notice(string text)
        {
            // Both buttons are hidden, so this blocks until the window is closed by some other
            // means than the buttons.
            return CreateMessageBoxFormForNotice(text, "").ShowDialog();
        }

        /// <summary>
        /// 显示MessageBox对话框
        /// </summary>
        /// <param name="text">对话框的信息文本</param>
        /// <param name="form">父窗体</param>
        public static DialogResult Show(string text, Form form = null)
        {
            // The form becomes Owner, while ShowDialog is called without an explicit owner window.
            return CreateMessageBoxForm(text, "", MessageBoxButtons.OK, true, form).ShowDialog();
        }

        /// <summary>
        /// 显示MessageBox对话框
        /// </summary>
        /// <param name="owner">父窗体</param>
        /// <param name="text">对话框的信息文本</param>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            // Here the owner is only passed to ShowDialog; the Owner property stays null.
            return CreateMessageBoxForm(text, "", MessageBoxButtons.OK, true, null).ShowDialog(owner);
        }

        /// <summary>
        /// 显示MessageBox对话框
        /// </summary>
        /// <param name="text">对话框的信息文本。</param>
        /// <param name="caption">对话框的标题栏</param>
        /// <param name="form">父窗体</param>
        public static DialogResult Show(string text, string caption, Form form = null)
        {
            return CreateMessageBoxForm(text, caption, MessageBoxButtons.OK, true, form).ShowDialog();
        }

        /// <summary>
        /// 显示MessageBox对话框
        /// </summary>
        /// <param name="owner">父窗体</param>
        /// <param name="text">对话框的信息文本。</param>
        /// <param name="caption">对话框的标题栏</param>
        /// <param name="form">父窗体</param>
        public static DialogResult Show(IWin32Window owner, string text, string caption, Form form = null)
        {

            // The form argument becomes the Owner property, and owner is still passed separately
            // to ShowDialog.
            return CreateMessageBoxForm(text, caption, MessageBoxButtons.OK, true, form).ShowDialog(owner);
        }

        /// <summary>
        /// 显示MessageBox对话框
        /// </summary>
        /// <param name="text">对话框的信息文本。</param>
        /// <param name="caption">对话框的标题栏。</param>
        /// <param name="buttons">显示在对话框上的按钮。</param>
        /// <param name="isShowCloseButton">控制显示右上角的关闭按钮。</param>
        /// <param name="form">父窗体</param>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, bool isShowCloseButton = true, Form form = null)
        {
            return CreateMessageBoxForm(text, caption, buttons, isShowCloseButton, form).ShowDialog();
        }

        /// <summary>
        /// 显示自动关闭窗体。版本2.0。
        /// </summary>
        public static DialogResult ShowAutoClose(string text)
        {
            MessageBoxEx result = CreateMessageBoxForm(text, "", MessageBoxButtons.OK, true, null);
            // The countdown runs on the UI thread during the modal loop, so it ticks while
            // ShowDialog below is blocking.
            result.timer1.Enabled = true;
            result.timer1.Start();
            return result.ShowDialog();
        }

        /// <summary>
        /// 创建消息框窗体
        /// </summary>
        private static MessageBoxEx CreateMessageBoxForm(string text, string caption, MessageBoxButtons buttons, bool isShowCloseButton = true, Form form = null)
        {
            // Used by all Show overloads and ShowAutoClose. TopMost keeps the box above other
            // windows, and the caller still has to call ShowDialog on the result.
            var msgbox = new MessageBoxEx();
            msgbox.Text = caption;
            msgbox.Message = text;
            msgbox.Owner = form;
            msgbox.ControlBox = isShowCloseButton;
            msgbox.TopMost = true;
            // The switch only ever turns buttons on. A button it does not name keeps its designer
            // visibility, which is the default visible. YesNo still returns OK or Cancel, because
            // the click handlers only set those two results.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    msgbox.ButtonOK.Visible = true;
                    break;
                case MessageBoxButtons.OKCancel:
                    msgbox.ButtonOK.Visible = true;
                    msgbox.ButtonCanel.Visible = true;
                    break;
                case MessageBoxButtons.YesNo:
                    msgbox.ButtonOK.Visible = true;
                    msgbox.ButtonCanel.Visible = true;
                    break;
                case MessageBoxButtons.RetryCancel:
                default:
                    break;
            }

            return msgbox;
        }

        /// <summary>
        /// 通知消息框，无按钮
        /// </summary>
        /// <param name="text">通知消息</param>
        /// <param name="caption">通知标题</param>
        private static MessageBoxEx CreateMessageBoxFormForNotice(string text, string caption)
        {
            // ButtonOK = { Visible = false } is a nested object initializer: it sets Visible on
            // the existing designer button returned by the getter, rather than assigning a new
            // button.
            return new MessageBoxEx
            {
                Text = caption,
                Message = text,
                Owner = null,
                ControlBox = true,
                TopMost = true,
                ButtonOK = { Visible = false },
                ButtonCanel = { Visible = false }
            };
        }

        #endregion

        #region 属性
        /// <summary>
        /// 获取dialogemsgbox的OK按钮
        /// </summary>
        public Button ButtonOK
        {
            // Returns the designer-created button itself, so callers can change its text or
            // visibility before the dialog is shown.
            get { return btnOK; }
        }

        /// <summary>
        /// 获取dialogemsgbox的Cancel按钮
        /// </summary>
        public Button ButtonCanel
        {
            get { return btnCanel; }
        }

        /// <summary>
        /// 消息的信息文本
        /// </summary>
        public string Message
        {
            get
            {
                // Backed directly by the label, so the designer's "..." text shows until a factory
                // sets Message.
                return this.lblMessage.Text;
            }
            set
            {
                this.lblMessage.Text = value;
            }
        }

        /// <summary>
        /// 获取控制最大化按钮是否可用
        /// </summary>
        public bool IsMax
        {
            get
            {
                // Always returns false.
                return false;
            }
        }

        #endregion

        #region 事件
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, and ShowDialog
            // returns this value.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCanel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Shows the count before lowering it: the ticks show 20s, 19s and so on down to 2s. On
            // that 19th tick Second reaches 1 and the dialog closes, about 19 seconds after it
            // opened.
            this.ButtonCanel.Text = string.Format("取消({0}s)", Second);
            Second--;
            if (Second <= 1)
            {
                timer1.Stop();
                // Timing out gives the same result as pressing Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        protected override CreateParams CreateParams//重写CreateParams属性
        {

            get

            {
                // CS_NOCLOSE is added to the window class style; Windows then disables Close in
                // the window's system menu for this form.
                const int CS_NOCLOSE = 0x0200;
                CreateParams cp = base.CreateParams;

                cp.ClassStyle |= CS_NOCLOSE;

                return cp;
            }
        }
        #endregion

        /// <summary>
        /// 设置扫码
        /// </summary>
        /// <param name="qrImg"></param>
        public void SetCurrShowQr(System.Drawing.Bitmap qrImg)
        {
            // Turns the box into a 430x400 image viewer. The label and both buttons are hidden,
            // and a 300x300 picture is placed 62 px from the panel's left edge.
            this.Width = 430;
            this.Height = 400;
            this.lblMessage.Visible = false;
            this.btnOK.Visible = false;
            this.btnCanel.Visible = false;
            var picImgQr = new PictureBox();
            picImgQr.Image = qrImg;
            picImgQr.Location = new System.Drawing.Point(62, 0);
            picImgQr.Name = "picRestQr";
            picImgQr.Size = new System.Drawing.Size(300, 300);
            picImgQr.TabIndex = 0;
            // Each call adds another PictureBox to panelMain; earlier ones are not removed.
            this.panelMain.Controls.Add(picImgQr);
        }
    }
}
