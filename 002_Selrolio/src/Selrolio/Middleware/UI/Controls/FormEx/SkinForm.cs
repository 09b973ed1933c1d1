using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.FormEx
{
    /// <summary>
    /// 窗体外观设置的基类。标题栏、控制按钮由系统绘制；DropDownBox 为 true 且设置了 DropDownMenuStrip 时，
    /// 窗体右上角显示一个下拉菜单按钮
    /// </summary>
    public class SkinForm : Form
    {
        private Button _dropDownButton;

        [DefaultValue(42)]
        public int CaptionHeight { get; set; } = 42;

        public Point ControlBoxOffset { get; set; }

        public Size CloseBoxSize { get; set; } = new Size(32, 18);

        /// <summary>
        /// 是否显示下拉菜单按钮
        /// </summary>
        [DefaultValue(false)]
        public bool DropDownBox { get; set; }

        /// <summary>
        /// 下拉菜单按钮打开的菜单
        /// </summary>
        public ContextMenuStrip DropDownMenuStrip { get; set; }

        /// <summary>
        /// 是否显示尺寸限制信息
        /// </summary>
        public bool ShowLimitData { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!DesignMode && DropDownBox && DropDownMenuStrip != null && _dropDownButton == null)
            {
                _dropDownButton = new Button
                {
                    Name = "btnDropDownBox",
                    Text = "▼",
                    FlatStyle = FlatStyle.Flat,
                    Size = new Size(28, 22),
                    Anchor = AnchorStyles.Top | AnchorStyles.Right,
                    TabStop = false,
                };
                _dropDownButton.FlatAppearance.BorderSize = 0;
                _dropDownButton.Location = new Point(ClientSize.Width - _dropDownButton.Width - 2, 1);
                _dropDownButton.Click += (s, a) => DropDownMenuStrip.Show(_dropDownButton, new Point(0, _dropDownButton.Height));
                Controls.Add(_dropDownButton);
                _dropDownButton.BringToFront();
            }
        }
    }
}
