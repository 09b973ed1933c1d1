using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Selrolio.Middleware.UI.Controls.ButtonEx
{
    /// <summary>
    /// 平面按钮：BorderColor 为边框及底色，Radius 为圆角半径
    /// </summary>
    public class ButtonEx : Button
    {
        private Color _borderColor = Color.FromArgb(51, 161, 224);
        private int _radius = 1;

        public ButtonEx()
        {
            FlatStyle = FlatStyle.Flat;
            ApplyColor();
        }

        [DefaultValue(typeof(Color), "51, 161, 224")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; ApplyColor(); Invalidate(); }
        }

        [DefaultValue(1)]
        public int Radius
        {
            get { return _radius; }
            set { _radius = value < 0 ? 0 : value; Invalidate(); }
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            base.OnEnabledChanged(e);
            ApplyColor();
        }

        private void ApplyColor()
        {
            FlatAppearance.BorderColor = _borderColor;
            BackColor = Enabled ? _borderColor : Color.Silver;
        }
    }
}
